/*
 * Holds a storage account connection string for a stream group, which may be absent.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupSecrets
{
    public string? StorageAccountConnectionString { get; init; }
}
