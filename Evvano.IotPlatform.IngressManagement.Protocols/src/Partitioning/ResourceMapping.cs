/*
 * Lists the partition locators assigned to one resource.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record ResourceMapping
{
    public required ResourceId ResourceId { get; init; }

    public required IReadOnlyList<PartitionLocator> Partitions { get; init; }
}
