/*
 * Declares the 'storage' command group, whose one nested command is
 * WorkspaceStorageGenerateSecureUriCommand.
 */
using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Name("storage")]
[Desc("Manage workspace storage")]
[NestedCommand<WorkspaceStorageGenerateSecureUriCommand>]
public class WorkspaceStorageCommandGroup : ICommandGroup
{
}
