/*
 * Delta sink command: the Blob Storage block is required, but its connection string and container
 * name may each be null.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;

public record DeltaEgressSinkConfigCommand
{
    public required AzureBlobStorageConfig AzureBlobStorage { get; init; }

    /// <summary>
    /// This is a separate type from the settings record's nested class of the same name.
    /// </summary>
    public record AzureBlobStorageConfig
    {
        public string? ConnectionString { get; init; }

        public string? ContainerName { get; init; }
    }
}
