/*
 * Makes the workspace named by the id argument the current one through the workspace service,
 * prints the workspace UseAsync returns and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "use", Description = "Use the workspace as the current one")]
public class WorkspaceUseCommand(
    IWorkspaceService workspaceService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<WorkspaceUseCommand> logger,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<IdArgumentParser>]
        IdArgument Workspace) : WorkspaceParameterBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The id is read from IdArgument.Value.
        var workspaceId = parameters.Workspace.Value;

        // UseAsync returns the workspace, which the formatter receives instead of the id.
        var workspace = await workspaceService.UseAsync(workspaceId);

        formatter.Format(workspace, config);

        // Logged after formatting returns.
        logger.LogInformation("Workspace successfully set as in use.");

        return ExitCode.Success;
    }
}
