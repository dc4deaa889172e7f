/*
 * Holds the required egress mapping of a SQL route, typed as plain object.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;

public record SqlEgressRouteConfig
{
    public required object EgressMapping { get; init; }
}
