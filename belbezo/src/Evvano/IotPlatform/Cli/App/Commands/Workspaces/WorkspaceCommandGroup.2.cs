using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

/// <summary>
/// Top-level "workspace" group; placed after instance and rbac among the "other" commands.
/// </summary>
[Name("workspace")]
[Desc("Manage workspaces (Organize of platform assets (such as devices, streams, egress sinks, etc.) into distinct and logical containers.)")]
[TopLevel(Position = 5)]
[Tag("other")]
[NestedCommand<WorkspaceCreateCommand>]
[NestedCommand<WorkspaceDeleteCommand>]
[NestedCommand<WorkspaceDisableCommand>]
[NestedCommand<WorkspaceEnableCommand>]
[NestedCommand<WorkspaceGetCommand>]
[NestedCommand<WorkspaceListCommand>]
[NestedCommand<WorkspaceUpdateCommand>]
[NestedCommand<WorkspaceUseCommand>]
[NestedCommandGroup<WorkspaceStorageCommandGroup>]
public class WorkspaceCommandGroup : ICommandGroup
{
}
