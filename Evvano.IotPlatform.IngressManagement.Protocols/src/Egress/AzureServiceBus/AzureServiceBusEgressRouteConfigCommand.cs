/*
 * Command form of the route setting; a null flag means no value was given.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;

public record AzureServiceBusEgressRouteConfigCommand
{
    public bool? DisablePayloadEmbedding { get; init; }
}
