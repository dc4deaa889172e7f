/*
 * Holds the sink-specific settings for an egress route in six nullable slots (Event Hub, Service
 * Bus, SQL, OpenTelemetry, Delta, platform stream). Validate, which DataAnnotations validators
 * call for IValidatableObject types, accepts zero or one filled slot and reports an error when
 * more are set.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRouteConfig : IValidatableObject
{
    public AzureEventHubEgressRouteConfig? AzureEventHub { get; init; }

    public AzureServiceBusEgressRouteConfig? AzureServiceBus { get; init; }

    public SqlEgressRouteConfig? Sql { get; init; }

    public OtelEgressRouteConfig? Otel { get; init; }

    public DeltaEgressRouteConfig? Delta { get; init; }

    public StreamEgressRouteConfig? PlatformStream { get; init; } 

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // Puts every slot into one array so a single count covers all kinds; a new sink property
        // has to be added here as well or the check will not see it.
        object?[] values = [AzureEventHub, AzureServiceBus, Sql, Otel, Delta, PlatformStream];
        int configFieldsCount = values.Count(o => o is not null);
        // No slot set passes; for example, Sql and Delta both set give a count of 2 and one error
        // naming 2.
        if (configFieldsCount > 1)
        {
            yield return new ValidationResult($"Configuration for at most one egress sink kind can be set. {configFieldsCount} specified.");
        }
    }
}
