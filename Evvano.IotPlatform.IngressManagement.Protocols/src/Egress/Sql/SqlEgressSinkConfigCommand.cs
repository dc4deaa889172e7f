/*
 * Command for a PostgreSQL sink that takes one required connection string instead of separate
 * host, database and username fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;

public record SqlEgressSinkConfigCommand
{
    public required PostgreSqlConfig PostgreSql { get; init; }

    public record PostgreSqlConfig
    {
        public required string ConnectionString { get; init; }
    }
}
