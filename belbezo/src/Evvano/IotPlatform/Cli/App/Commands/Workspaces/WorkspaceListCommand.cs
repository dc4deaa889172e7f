/*
 * Lists the workspaces the workspace service returns, collecting its async sequence into an array
 * and formatting that array.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "list", Description = "List my workspaces")]
public class WorkspaceListCommand(
    IWorkspaceService workspaceService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Parameters adds nothing to WorkspaceParameterBase.
    /// </summary>
    [UseSymbols]
    public record Parameters : WorkspaceParameterBase;

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // ToArrayAsync reads every workspace before formatting; an empty sequence formats an empty
        // array.
        var workspaces = await workspaceService.ListAsync(cancellationToken).ToArrayAsync(cancellationToken);

        formatter.Format(workspaces, config);

        return ExitCode.Success;
    }
}
