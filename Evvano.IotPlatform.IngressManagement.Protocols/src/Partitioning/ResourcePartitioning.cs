/*
 * Partition count plus a readiness flag; neither is required, so they default to zero and false.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record ResourcePartitioning
{
    public int PartitionCount { get; init; }

    public bool IsReadyToAcceptMessages { get; init; }
}
