/*
 * Full view of one stream group: its name, owning workspace, stored properties and the names of
 * its streams.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupWithStreams
{
    public required string Name { get; init; }

    public required Guid WorkspaceId { get; init; }

    public required StreamGroupProperties Properties { get; init; }

    public required IReadOnlyCollection<string> Streams { get; init; }
    /// <summary>
    /// Getter-only and set to "V2" for every instance.
    /// </summary>
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string IngressVersion { get; } = "V2";
}
