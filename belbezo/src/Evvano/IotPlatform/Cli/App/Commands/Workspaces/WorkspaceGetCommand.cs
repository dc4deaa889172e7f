/*
 * Gets one workspace by the id argument and prints it through the local formatter with the merged
 * configuration; nothing is logged.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "get", Description = "Get workspace")]
public class WorkspaceGetCommand(
    IWorkspaceService workspaceService,
    ConfigOverwriteParameters configOverwriteParameters,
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

        // The id argument's Value is the only thing passed to GetAsync.
        var workspaceId = parameters.Workspace.Value;

        var workspace = await workspaceService.GetAsync(workspaceId);

        // The workspace returned by GetAsync is formatted as is.
        formatter.Format(workspace, config);

        return ExitCode.Success;
    }
}
