/*
 * Describes a PostgreSQL sink by its required host, database and username, grouped in one nested
 * record.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;

public record SqlEgressSinkConfig
{
    public required PostreSqlConfig PostgreSql { get; init; }

    public record PostreSqlConfig
    {
        public required string Host { get; init; }

        /// <summary>
        /// Port is optional and is held as a string, not a number.
        /// </summary>
        public string? Port { get; init; }

        public required string Database { get; init; }

        public required string Username { get; init; }
    }
}
