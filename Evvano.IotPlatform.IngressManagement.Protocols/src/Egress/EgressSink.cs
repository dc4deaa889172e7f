/*
 * Identifies an egress sink by id and name within a workspace and carries its properties.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressSink
{
    public required Guid Id { get; init; }

    public required string Name { get; init; }

    public required Guid WorkspaceId { get; init; }

    public required EgressSinkProperties Properties { get; init; }

    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string? IngressVersion { get; } = "V2";

    [Obsolete("This property is no longer used and will be removed in a future release.")]
    public long? Version { get; } = 0;
}
