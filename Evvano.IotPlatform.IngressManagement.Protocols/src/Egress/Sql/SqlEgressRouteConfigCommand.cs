/*
 * Command form of the SQL route config, where the egress mapping may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;

public record SqlEgressRouteConfigCommand
{
    public object? EgressMapping { get; init; }
}
