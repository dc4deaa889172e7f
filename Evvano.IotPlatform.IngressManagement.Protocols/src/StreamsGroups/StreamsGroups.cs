/*
 * Defines a stream group record with required id, name, workspace and properties, and a command
 * record whose members are all nullable.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroup
{
    public required Guid Id { get; init; }
    public required string Name { get; init; }
    public required Guid WorkspaceId { get; init; }
    public required StreamGroupProperties Properties { get; init; }
    /// <summary>
    /// This property has no setter, so every instance reports V2 and an object initializer cannot
    /// change it; Version below likewise stays 0.
    /// </summary>
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string IngressVersion { get; } = "V2";
    [Obsolete("This property is no longer used and will be removed in a future release.")]
    public long? Version { get; } = 0;
};

public record StreamGroupCommand
{
    public StreamGroupPropertiesCommand? Properties { get; init; }
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string? IngressVersion { get; init; }
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public bool? HideV1StreamGroup { get; init; }
}
