/*
 * Deletes the workspace named by the id argument through the workspace service and logs success;
 * nothing is formatted.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "delete", Description = "Delete workspace")]
public class WorkspaceDeleteCommand(
    IWorkspaceService workspaceService,
    ILogger<WorkspaceDeleteCommand> logger)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<IdArgumentParser>]
        IdArgument Workspace) : WorkspaceParameterBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The id is taken from the IdArgument's Value, the same way the other workspace commands
        // read it.
        var workspaceId = parameters.Workspace.Value;

        await workspaceService.DeleteAsync(workspaceId);

        logger.LogInformation("Workspace successfully deleted.");

        return ExitCode.Success;
    }
}
