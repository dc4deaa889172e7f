/*
 * Carries an optional partition count for partitioning an egress route.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Partitioning;

public record EgressRoutePartitioningCommand
{
    public int? PartitionCount { get; init; }
}
