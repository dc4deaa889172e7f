/*
 * Immutable route setting for Service Bus egress; required forces callers to set the flag.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;

public record AzureServiceBusEgressRouteConfig
{
    public required bool DisablePayloadEmbedding { get; init; }
}
