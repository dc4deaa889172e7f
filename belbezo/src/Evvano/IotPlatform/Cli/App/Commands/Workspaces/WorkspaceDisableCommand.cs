/*
 * Disables the workspace named by the id argument, prints the workspace returned by DisableAsync
 * and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "disable", Description = "Disable workspace")]
public class WorkspaceDisableCommand(
    IWorkspaceService workspaceService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<WorkspaceDisableCommand> logger,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<IdArgumentParser>]
        IdArgument Workspace) : WorkspaceParameterBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration is merged from Config and the parameters before the service call.
        var config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        var workspaceId = parameters.Workspace.Value;

        // DisableAsync returns the workspace, which is formatted instead of just the id.
        var workspace = await workspaceService.DisableAsync(workspaceId);

        formatter.Format(workspace, config);

        // Logged only after formatting returns.
        logger.LogInformation("workspace successfully disabled.");

        return ExitCode.Success;
    }
}
