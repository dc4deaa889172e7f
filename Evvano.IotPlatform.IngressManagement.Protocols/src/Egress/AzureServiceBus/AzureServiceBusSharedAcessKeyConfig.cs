/*
 * Service Bus shared-key auth, shaped like the Event Hub pair: the command takes a connection
 * string, while the config holds only the key name.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;

public record AzureServiceBusSharedAccessKeyConfig
{
    public required string SharedAccessKeyName { get; init; }
}

public record AzureServiceBusSharedAccessKeyConfigCommand
{
    public required string ConnectionString { get; init; }
}
