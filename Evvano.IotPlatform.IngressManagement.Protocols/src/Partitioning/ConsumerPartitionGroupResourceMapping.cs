namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Represents a resource consumption mapping for a given consuming group (of topology components).
/// </summary>
public record ConsumerPartitionGroupResourceMapping
{
    /// <summary>
    /// Gets the unique identifier of the resource group for which the mapping is provided.
    /// </summary>
    public required string ConsumedResourceGroupId { get; init; }

    /// <summary>
    /// Gets the mapping of partitions to resource consumers.
    /// </summary>
    public required IReadOnlyList<ResourceMappingPartition> Partitions { get; init; }
}
