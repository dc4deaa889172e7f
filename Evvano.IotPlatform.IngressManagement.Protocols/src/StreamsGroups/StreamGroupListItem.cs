/*
 * Summary row for a stream group in a listing, with its member stream names and its default flag.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupListItem
{
    public required string Name { get; init; }

    public required IReadOnlyCollection<string> Streams { get; init; }

    public required bool IsDefaultForWorkspace { get; init; }
    /// <summary>
    /// Getter-only and set to "V2" for every instance.
    /// </summary>
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string IngressVersion { get; } = "V2";
}
