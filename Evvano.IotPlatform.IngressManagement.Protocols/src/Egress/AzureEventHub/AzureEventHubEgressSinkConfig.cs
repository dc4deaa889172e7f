/*
 * Event Hub egress sink settings: the config record holds endpoint, hub name and two optional auth
 * blocks, while the command record carries only the two optional auth command blocks.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;

public record AzureEventHubEgressSinkConfig
{
    public required string Endpoint { get; init; }

    public required string EventHubName { get; init; }

    public AzureEventHubSharedAccessKeyConfig? SharedAccessKey { get; init; }

    public AzureEventHubMicrosoftEntraIdConfig? MicrosoftEntraId { get; init; }
}

public record AzureEventHubEgressSinkConfigCommand
{
    public AzureEventHubSharedAccessKeyConfigCommand? SharedAccessKey { get; init; }

    public AzureEventHubMicrosoftEntraIdConfigCommand? MicrosoftEntraId { get; init; }
}
