/*
 * Command counterpart of the route config, with the same six optional sink slots and the same
 * at-most-one rule enforced in Validate. Leaving all six null passes validation, so one command
 * may set a single sink kind or none.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRouteConfigCommand : IValidatableObject
{
    public AzureEventHubEgressRouteConfigCommand? AzureEventHub { get; init; }

    public AzureServiceBusEgressRouteConfigCommand? AzureServiceBus { get; init; }

    public SqlEgressRouteConfigCommand? Sql { get; init; }

    public OtelEgressRouteConfigCommand? Otel { get; init; }

    public DeltaEgressRouteConfigCommand? Delta { get; init; }

    public StreamEgressRouteConfigCommand? PlatformStream { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // The order differs from the config record, but only the count is used, so the order has
        // no effect.
        object?[] values = [Sql, Otel, AzureEventHub, AzureServiceBus, Delta, PlatformStream];
        int configFieldsCount = values.Count(o => o is not null);
        // At most one result is yielded however many slots are set: three slots set yield one
        // error reporting 3.
        if (configFieldsCount > 1)
        {
            yield return new ValidationResult($"Configuration for at most one egress sink kind can be set. {configFieldsCount} specified.");
        }
    }
}
