/*
 * Entra ID block for the sink, in which the identity client ID must be set.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;

public record AzureServiceBusMicrosoftEntraIdConfig
{
    public required string IdentityClientId { get; init; }
}
