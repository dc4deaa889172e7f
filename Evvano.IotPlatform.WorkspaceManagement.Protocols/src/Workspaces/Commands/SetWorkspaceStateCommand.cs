/*
 * Request to set a workspace to enabled or disabled.
 */
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

public record SetWorkspaceStateCommand
{
    public required WorkspaceState State { get; init; }
}
