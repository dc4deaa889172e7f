/*
 * Pairs a partition locator with the resource group mapping version reported as applied for that
 * partition.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record ResourceGroupMappingAppliedCommand
{
    public required PartitionLocator PartitionLocator { get; init; }

    public required long AppliedResourceGroupMappingVersion { get; init; }
}
