/*
 * Service Bus sink settings: the endpoint and entity name must be set, while the SharedAccessKey
 * and MicrosoftEntraId blocks may each be null.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;

public record AzureServiceBusEgressSinkConfig
{
    public required string Endpoint { get; init; }

    public required string EntityName { get; init; }

    public AzureServiceBusSharedAccessKeyConfig? SharedAccessKey { get; init; }

    public AzureServiceBusMicrosoftEntraIdConfig? MicrosoftEntraId { get; init; }
}
