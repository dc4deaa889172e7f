/*
 * Wraps a target workspace state, and ToCommand copies it unchanged into the command body that the
 * state endpoint sends with a PUT.
 */
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

namespace Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;

public record SetWorkspaceStateOptions(WorkspaceState State)
{
    internal SetWorkspaceStateCommand ToCommand()
    {
        return new SetWorkspaceStateCommand
        {
            State = State
        };
    }
}
