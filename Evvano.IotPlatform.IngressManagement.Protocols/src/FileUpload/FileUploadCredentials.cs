/*
 * Carries a SAS URL for uploading a blob, the upload's identifier, and when the credentials
 * expire.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.FileUpload;

public record FileUploadCredentials
{
    public required Uri BlobUploadSasUrl { get; init; }

    public required string FileUploadId { get; init; }

    public required DateTimeOffset ExpirationTime { get; init; }
}
