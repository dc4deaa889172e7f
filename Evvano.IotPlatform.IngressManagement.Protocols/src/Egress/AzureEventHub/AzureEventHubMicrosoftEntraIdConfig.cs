/*
 * Entra ID auth settings: the config record keeps an identity client id, while its command form
 * requires an endpoint and a hub name.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;

public record AzureEventHubMicrosoftEntraIdConfig
{
    public required string IdentityClientId { get; init; }
}

public record AzureEventHubMicrosoftEntraIdConfigCommand
{
    public required string Endpoint { get; init; }

    public required string EventHubName { get; init; }
}
