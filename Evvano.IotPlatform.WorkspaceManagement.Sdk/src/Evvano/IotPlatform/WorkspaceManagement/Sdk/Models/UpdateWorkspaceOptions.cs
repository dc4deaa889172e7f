/*
 * Holds the new display name, and ToCommand copies it into the command body that the PATCH update
 * endpoint takes.
 */
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

namespace Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;

public record UpdateWorkspaceOptions(string DisplayName)
{
    internal UpdateWorkspaceCommand ToCommand()
    {
        return new UpdateWorkspaceCommand
        {
            DisplayName = DisplayName
        };
    }
}
