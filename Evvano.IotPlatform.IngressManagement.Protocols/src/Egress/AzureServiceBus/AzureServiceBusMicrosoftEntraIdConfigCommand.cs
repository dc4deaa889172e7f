/*
 * Entra ID command block; unlike its settings counterpart, it requires an endpoint and entity
 * name.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;

public record AzureServiceBusMicrosoftEntraIdConfigCommand
{
    public required string Endpoint { get; init; }

    public required string EntityName { get; init; }
}
