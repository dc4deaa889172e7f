/*
 * Immutable record for a stored egress route: its id, name, owning workspace, the stream group and
 * stream it is tied to, its required properties and optional partitioning.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRoute
{
    public required Guid Id { get; init; }

    public required string Name { get; init; }

    public required Guid WorkspaceId { get; init; }

    public required string StreamGroupName { get; init; }

    public required string StreamName { get; init; }

    public required EgressRouteProperties Properties { get; init; }

    /// <summary>
    /// Null when the route has no partitioning.
    /// </summary>
    public ResourcePartitioning? Partitioning { get; init; }

    /// <summary>
    /// Getter-only with no init accessor, so every instance reports 0.
    /// </summary>
    [Obsolete("This property is no longer used and will be removed in a future release.")]
    public long? Version { get; } = 0;
}
