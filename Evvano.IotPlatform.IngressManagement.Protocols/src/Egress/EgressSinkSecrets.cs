/*
 * Holds the secret values for each kind of egress sink in immutable records that are set only
 * during initialization. Each sink kind has a nullable slot, and a null slot means no secrets were
 * supplied for it.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

/// <summary>
/// As records, instances compare by value. Two instances with equal nested secret records are
/// therefore equal.
/// </summary>
public record EgressSinkSecrets
{
    public AzureEventHubSecrets? AzureEventHub { get; init; }

    public AzureServiceBusSecrets? AzureServiceBus { get; init; }

    public SqlSecrets? Sql { get; init; }

    public OtelSecrets? Otel { get; init; }

    public DeltaSecrets? Delta { get; init; }

    public PlatformStreamSecrets? PlatformStream { get; init; }

    public record AzureEventHubSecrets
    {
        public string? ConnectionString { get; init; }
    }

    public record AzureServiceBusSecrets
    {
        public string? ConnectionString { get; init; }
    }

    public record SqlSecrets
    {
        /// <summary>
        /// Because the property is `required`, an initializer must assign it, but null is still
        /// allowed, so an absent PostgreSQL secret must be stated explicitly. The same applies to
        /// the other `required` nullable members.
        /// </summary>
        public required PostgreSqlSecret? PostgreSql { get; init; }

        public record PostgreSqlSecret
        {
            public required string? ConnectionString { get; init; }
        }
    }

    public record OtelSecrets
    {
        public required BasicAuthSecrets? BasicAuth { get; init; }

        public record BasicAuthSecrets
        {
            public required string? Password { get; init; }
        }
    }

    public record DeltaSecrets
    {
        public required AzureBlobStorageSecrets? AzureBlobStorage { get; init; }

        public record AzureBlobStorageSecrets
        {
            public required string? ConnectionString { get; init; }
        }
    }

    public record PlatformStreamSecrets
    {
    }
}
