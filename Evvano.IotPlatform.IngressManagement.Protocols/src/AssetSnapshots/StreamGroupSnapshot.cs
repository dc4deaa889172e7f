/*
 * Describes a stream group as a snapshot of its name, id, properties and member streams. The
 * public form holds StreamSnapshot items, while the internal form holds StreamSnapshotInternal
 * items and optional StreamGroupSecrets.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

namespace Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;

public record StreamGroupSnapshot
{
    public required string Name { get; init; }
    public required Guid Id { get; init; }
    public required StreamGroupProperties Properties { get; init; }
    public required IList<StreamSnapshot> Streams { get; init; }
}

public record StreamGroupSnapshotInternal
{
    public required string Name { get; init; }
    public required Guid Id { get; init; }
    public required StreamGroupProperties Properties { get; init; }
    public StreamGroupSecrets? Secrets { get; init; }
    public required IList<StreamSnapshotInternal> Streams { get; init; }

    /// <summary>
    /// These three get-only properties are fixed by their initializers: IngressVersion always reads
    /// "V2", Version reads null and HidesV1StreamGroup reads false.
    /// </summary>
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string? IngressVersion { get; } = "V2";

    [Obsolete("This property is no longer used and will be removed in a future release.")]
    public long? Version { get; } = default;

    [Obsolete("Ingress has been consolidated to V2 only.")]
    public bool? HidesV1StreamGroup { get; } = false;
}
