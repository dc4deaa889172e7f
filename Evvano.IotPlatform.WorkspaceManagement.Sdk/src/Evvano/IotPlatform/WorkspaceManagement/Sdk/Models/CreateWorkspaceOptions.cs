/*
 * Holds the display name for a new workspace, and ToCommand copies it into the command type that
 * the create endpoint takes.
 */
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

namespace Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;

public record CreateWorkspaceOptions(string DisplayName)
{
    internal CreateWorkspaceCommand ToCommand()
    {
        return new CreateWorkspaceCommand
        {
            DisplayName = DisplayName
        };
    }
}
