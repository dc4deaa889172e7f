/*
 * Empty class carrying the attribute for the workspace storage command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "storage", Description = "Manage workspace storage")]
public class WorkspaceStorageCommandGroup
{ }
