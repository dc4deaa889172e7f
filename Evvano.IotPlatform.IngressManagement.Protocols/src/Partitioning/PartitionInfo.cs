namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Represents partition information.
/// </summary>
public record PartitionInfo
{

    /// <summary>
    /// Gets the partition locator.
    /// </summary>
    public required PartitionLocator Locator { get; init; }

    /// <summary>
    /// Gets the state of the partition.
    /// </summary>
    public required PartitionState State { get; init; }

    /// <summary>
    /// Gets the number of the messages processed for the partitions (or null if the number is unknown).
    /// </summary>
    public long? LastSequenceNumber { get; init; }

    /// <summary>
    /// Gets the resource context of the partition (or null, if not available).
    /// </summary>
    public ResourceContext? ResourceContext { get; init; }

    /// <summary>
    /// Gets the stream from which the partition originates (or null, if not available).
    /// </summary>
    public Streams.PlatformStream? Stream { get; init; }

    /// <summary>
    /// Gets the egress route to which the partition belongs for the current cycle (or null, if not available).
    /// </summary>
    public Egress.EgressRoute? Route { get; init; }
}
