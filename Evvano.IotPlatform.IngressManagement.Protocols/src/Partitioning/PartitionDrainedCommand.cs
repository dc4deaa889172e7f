namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Represents a request to mark a partition as drained.
/// </summary>
public record PartitionDrainedCommand
{

    /// <summary>
    /// Gets the locator of the partition.
    /// </summary>
    public required PartitionLocator Locator { get; init; }

    /// <summary>
    /// Gets the highest tracked sequence number observed before the partition was drained.
    /// </summary>
    public long? LastSequenceNumber { get; init; }

    /// <summary>
    /// Gets the current resource context of the partition.
    /// </summary>
    public required ConsumedResourceContext ResourceContext { get; init; }
}
