/*
 * Command record whose properties and partitioning parts are both optional, so either may be null.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Partitioning;
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRouteCommand
{
    public EgressRoutePropertiesCommand? Properties { get; init; }

    public EgressRoutePartitioningCommand? Partitioning { get; init; }

}
