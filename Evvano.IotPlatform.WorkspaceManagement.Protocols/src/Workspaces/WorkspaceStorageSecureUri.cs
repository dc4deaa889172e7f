/*
 * Wraps a secure storage URI as a single required field.
 */
namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

public record WorkspaceStorageSecureUri
{
    public required Uri SecureUri { get; init; }
}
