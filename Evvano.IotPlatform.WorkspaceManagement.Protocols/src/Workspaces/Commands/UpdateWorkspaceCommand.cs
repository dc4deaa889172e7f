/*
 * Update request whose DisplayName is optional; Default is one shared instance with nothing set.
 */
namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

public record UpdateWorkspaceCommand
{
    public static UpdateWorkspaceCommand Default { get; } = new UpdateWorkspaceCommand();

    public string? DisplayName { get; init; }
}
