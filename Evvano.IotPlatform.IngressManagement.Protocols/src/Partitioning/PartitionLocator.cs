/*
 * Names one partition by namespace, hub and partition id; two locators are equal when all three
 * strings match.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record PartitionLocator
{
    public required string EventHubNamespace { get; init; }
    public required string EventHub { get; init; }
    public required string PartitionId { get; init; }
}
