/*
 * Enables the workspace named by the id argument, prints the workspace EnableAsync returns and
 * logs success; the flow mirrors the disable command.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "enable", Description = "Enable workspace")]
public class WorkspaceEnableCommand(
    IWorkspaceService workspaceService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<WorkspaceEnableCommand> logger,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<IdArgumentParser>]
        IdArgument Workspace) : WorkspaceParameterBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        var config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The id comes from IdArgument.Value.
        var workspaceId = parameters.Workspace.Value;

        // The returned workspace, not the id, goes to the formatter.
        var workspace = await workspaceService.EnableAsync(workspaceId);

        formatter.Format(workspace, config);

        // Logged only after EnableAsync and formatting return.
        logger.LogInformation("Workspace successfully enabled.");

        return ExitCode.Success;
    }
}
