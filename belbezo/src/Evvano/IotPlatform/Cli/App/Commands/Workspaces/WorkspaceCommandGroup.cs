/*
 * Empty class carrying the attribute for the workspace command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", Description = "Manage workspaces (Organize of platform assets (such as devices, streams, egress sinks, etc.) into distinct and logical containers.)")]
public class WorkspaceCommandGroup
{ }
