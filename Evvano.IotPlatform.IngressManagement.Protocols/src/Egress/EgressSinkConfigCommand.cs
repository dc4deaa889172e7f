/*
 * Carries a request to set an egress sink's configuration, with one nullable slot per sink kind,
 * and validates itself through IValidatableObject. Validate collects all six slots and yields a
 * single error unless exactly one is non-null, so both an empty request and one naming several
 * kinds are rejected.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressSinkConfigCommand : IValidatableObject
{
    public AzureEventHubEgressSinkConfigCommand? AzureEventHub { get; init; }
    public AzureServiceBusEgressSinkConfigCommand? AzureServiceBus { get; init; }
    public SqlEgressSinkConfigCommand? Sql { get; init; }
    public OtelEgressSinkConfigCommand? Otel { get; init; }
    public DeltaEgressSinkConfigCommand? Delta { get; init; }
    public StreamEgressSinkConfig? PlatformStream { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // Boxing to object? lets slots of unrelated types be counted together. A new sink kind
        // must also be listed here, or it escapes the check.
        object?[] setKinds =
        [
            AzureEventHub,
            AzureServiceBus,
            Sql,
            Otel,
            Delta,
            PlatformStream
        ];

        var specifiedCount = setKinds.Count(o => o is not null);

        // For example, AzureEventHub and Sql both set gives 2 and the message "2 specified", while
        // none set gives 0. Only the count is checked here.
        if (specifiedCount != 1)
        {
            yield return new ValidationResult($"Exactly one egress sink kind must be set. {specifiedCount} specified.");
        }
    }
}
