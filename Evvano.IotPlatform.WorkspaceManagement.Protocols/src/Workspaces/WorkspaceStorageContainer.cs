/*
 * Storage containers a secure URI can be requested for.
 */
namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

public enum WorkspaceStorageContainer
{
    Messages,
    Batches,
    DeadLetter
}
