/*
 * Versioned mapping from string keys to lists of resource mappings, each naming one resource and
 * its partition locators.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record PublisherPartitionGroupResourceMapping
{
    public required long ResourceGroupMappingVersion { get; init; }

    public required IReadOnlyDictionary<string, IReadOnlyList<ResourceMapping>> TargetPartitionMappings { get; init; }
}
