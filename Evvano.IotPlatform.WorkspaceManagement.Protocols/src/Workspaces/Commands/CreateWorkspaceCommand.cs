/*
 * Request body for creating a workspace; DisplayName must be set when the object is built.
 */
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

public record CreateWorkspaceCommand
{
    public required string DisplayName { get; init; }
}
