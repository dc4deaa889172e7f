/*
 * Ties a resource to a mapping version, the total count of its partitions, and the ordinal of one
 * partition among them.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record ResourceContext
{
    public required ResourceId ResourceId { get; init; }

    public required long ResourceMappingVersion { get; init; }

    public required int TotalPartitionCountForResource { get; init; }

    public required int PartitionOrdinalForResource { get; init; }
}
