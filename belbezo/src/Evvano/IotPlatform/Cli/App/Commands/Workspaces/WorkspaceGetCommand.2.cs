/*
 * Fetches one workspace from the workspace management service and outputs it. The instance and the
 * optional workspace argument are resolved into a context first, and a failed resolution is
 * reported as a parameter error. Otherwise a client bound to that context reads the workspace by
 * its resolved ID. Nothing is written to local config.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Name("get")]
[Desc("Get workspace")]
public class WorkspaceGetCommand : IAsyncHandlingCommand<WorkspaceGetCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public WorkspaceGetCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // A null Workspace is allowed by the argument's zero minimum arity, and resolution decides
        // which workspace is meant.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }
        var context = contextResult.Value;

        var wmsClient = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);

        // The lookup uses the resolved ID rather than the text the user typed.
        var response = await wmsClient.GetWorkspaceAsync(context.WorkspaceId, cancellationToken);

        // Returns the response value unchanged as command output.
        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters
    {
        [Argument("workspace", "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.", MinArity = 0, MaxArity = 1)]
        public string? Workspace { get; init; }

        [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }
    }
}
