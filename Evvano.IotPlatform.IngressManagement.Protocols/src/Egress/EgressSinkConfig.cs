/*
 * Holds the stored configuration of an egress sink as one optional, init-only slot per sink kind.
 * Nothing here limits how many slots are filled. EgressSinkConfigCommand, by contrast, rejects
 * input unless exactly one slot is set.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

/// <summary>
/// All fiels are optional, specify sink kind requirements in implementations.
/// </summary>
public record EgressSinkConfig
{
    public AzureEventHubEgressSinkConfig? AzureEventHub { get; init; }
    public AzureServiceBusEgressSinkConfig? AzureServiceBus { get; init; }
    public SqlEgressSinkConfig? Sql { get; init; }
    public OtelEgressSinkConfig? Otel { get; init; }
    public DeltaEgressSinkConfig? Delta { get; init; }
    /// <summary>
    /// Named PlatformStream rather than after its type. The command record reuses this same
    /// StreamEgressSinkConfig type instead of a separate command type.
    /// </summary>
    public StreamEgressSinkConfig? PlatformStream { get; init; }
}
