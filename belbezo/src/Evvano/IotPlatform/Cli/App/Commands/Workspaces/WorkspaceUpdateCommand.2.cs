/*
 * Renames a workspace. The handler resolves the target instance and workspace from the options,
 * using the current ones when these are omitted. It then builds a workspace-management client for
 * that context, sends the new name as the only update field, and outputs the updated workspace
 * returned by the service.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;
using System.Linq.Expressions;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

/// <summary>
/// Command "update"; the new name is a positional argument and the target workspace is an option.
/// </summary>
[Name("update"), Desc("Update workspace")]
public class WorkspaceUpdateCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<WorkspaceUpdateCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            // When the workspace or instance cannot be resolved, the command fails before any
            // client is created.
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var context = contextResult.Value;
        var client = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);
        // Name is the only field set, so this command changes nothing else on the workspace.
        var updateWorkspaceOptions = new UpdateWorkspaceOptions(parameters.Name);
        // The request targets the resolved workspace ID even when -w was given as a name.
        var response = await client.UpdateWorkspaceAsync(context.WorkspaceId, updateWorkspaceOptions, cancellationToken);

        // The updated workspace from the service response is printed, not the input.
        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters
    {
        /// <summary>
        /// Required positional argument holding the new name; the workspace to rename is chosen
        /// with -w.
        /// </summary>
        [Argument("name", Description = "New workspace name")]
        public required string Name { get; init; }

        [Option("workspace", Alias = "-w", Description = "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.")]
        public string? Workspace { get; init; }

        [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }
    }
}
