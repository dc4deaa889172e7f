/*
 * Shared-key auth for Event Hub: the command takes a connection string, while the config record
 * holds only the key name.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;

public record AzureEventHubSharedAccessKeyConfig
{
    public required string SharedAccessKeyName { get; init; }
}

public record AzureEventHubSharedAccessKeyConfigCommand
{
    public required string ConnectionString { get; init; }
}
