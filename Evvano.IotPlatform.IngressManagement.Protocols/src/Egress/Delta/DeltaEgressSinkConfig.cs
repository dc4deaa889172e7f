/*
 * Delta sink settings with a required nested Blob Storage block, whose service URI, account name
 * and container must all be set.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;

public record DeltaEgressSinkConfig
{
    public required AzureBlobStorageConfig AzureBlobStorage { get; init; }

    public record AzureBlobStorageConfig
    {
        public required Uri BlobServiceUri { get; init; }

        public required string StorageAccountName { get; init; }

        public required string ContainerName { get; init; }
    }
}
