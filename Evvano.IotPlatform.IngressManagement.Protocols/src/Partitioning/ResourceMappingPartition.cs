/*
 * Describes one partition's state; only the locator and state are required, while the sequence
 * number, resource context, stream and egress route may be absent.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record ResourceMappingPartition
{
    public required PartitionLocator Locator { get; init; }

    public required PartitionState State { get; init; }

    public long? LastSequenceNumber { get; init; }

    public ResourceContext? ResourceContext { get; init; }

    public StreamResourceName? Stream { get; init; }

    public EgressRouteResourceName? EgressRoute { get; init; }
}
