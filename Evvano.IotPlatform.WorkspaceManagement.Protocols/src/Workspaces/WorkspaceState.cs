/*
 * Workspace on/off state and the reasons a state change may carry.
 */
namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

public enum WorkspaceState
{
    Enabled,

    Disabled,
}

public enum WorkspaceStateChangeReason
{
    Manual,

    WorkspaceDeletion
}
