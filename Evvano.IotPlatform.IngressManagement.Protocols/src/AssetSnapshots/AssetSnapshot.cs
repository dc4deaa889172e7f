/*
 * Defines two snapshot shapes for a stream, which share its name, id, properties and partitioning.
 * The public shape holds EgressRouteSnapshot routes. The internal shape holds
 * EgressRouteSnapshotInternal routes and can also carry optional StreamSecrets.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;

namespace Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;

public record StreamSnapshot
{
    public required string Name { get; init; }
    public required Guid Id { get; init; }

    public required StreamProperties Properties { get; init; }

    /// <summary>
    /// The required modifier only forces the list to be assigned in the initializer; the list
    /// itself may still be empty.
    /// </summary>
    public required IList<EgressRouteSnapshot> EgressRoutes { get; init; }

    public required ResourcePartitioning Partitioning { get; init; }
}

public record StreamSnapshotInternal
{
    public required string Name { get; init; }
    public required Guid Id { get; init; }

    public required StreamProperties Properties { get; init; }

    public required IList<EgressRouteSnapshotInternal> EgressRoutes { get; init; }

    public required ResourcePartitioning Partitioning { get; init; }

    /// <summary>
    /// Only for internal use - do not leak to UI or public APIs.
    /// </summary>
    public StreamSecrets? Secrets { get; init; }

    /// <summary>
    /// It has no setter or init accessor, so it always reads null and object initializers cannot
    /// assign it.
    /// </summary>
    [Obsolete("This property is no longer used and will be removed in a future release.")]
    public long? Version { get; } = default;
}
