/*
 * Lists the caller's workspaces on one instance and outputs the result. Only the instance is
 * resolved, since listing needs no workspace, and a client for that context makes a single list
 * call.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Name("list")]
[Desc("List my workspaces")]
public class WorkspaceListCommand : IAsyncHandlingCommand<WorkspaceListCommand.Parameters>
{
    /// <summary>
    /// Holds the full invocation text of this command. It is internal, so other commands in the
    /// assembly can quote it in hints.
    /// </summary>
    internal const string CommandSignature = "belbezo workspace list";

    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public WorkspaceListCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // This command has no workspace argument, so ResolveContext takes only the optional
        // instance label; a failure becomes a parameter error.
        var contextResult = _contextService.ResolveContext(parameters.InstanceLabel);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var wmsClient = await _serviceClientFactory.CreateWorkspaceManagementAsync(contextResult.Value, cancellationToken);

        // WorkspaceCreateCommand makes this same call to decide whether to auto-select a new
        // workspace.
        var response = await wmsClient.ListMyWorkspacesAsync(cancellationToken);

        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters
    {
        [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }
    }
}
