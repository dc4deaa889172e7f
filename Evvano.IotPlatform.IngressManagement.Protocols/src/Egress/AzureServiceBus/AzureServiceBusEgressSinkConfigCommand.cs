/*
 * Command form of the sink settings that holds just the two nullable blocks, with no endpoint or
 * entity name.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;

public record AzureServiceBusEgressSinkConfigCommand
{
    public AzureServiceBusSharedAccessKeyConfigCommand? SharedAccessKey { get; init; }

    public AzureServiceBusMicrosoftEntraIdConfigCommand? MicrosoftEntraId { get; init; }
}
