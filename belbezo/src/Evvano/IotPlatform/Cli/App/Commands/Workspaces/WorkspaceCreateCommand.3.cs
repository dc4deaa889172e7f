/*
 * Creates a workspace on the resolved IoT Platform instance. If the caller had no workspaces
 * beforehand, it also records the new one as that instance's current workspace in local config.
 * The handler resolves only the instance, builds a workspace management client from it, lists
 * existing workspaces, then creates the new one. The list must be read before the create call,
 * because whether it is empty decides whether config is changed. Otherwise the command only logs a
 * hint to switch manually, and in both cases the created workspace is the command output.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Instances;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

/// <summary>
/// Creates a workspace and, when the caller had none before, makes the new one current for the
/// instance it was created on.
/// </summary>
[Name("create")]
[Desc("Create workspace")]
public class WorkspaceCreateCommand : IAsyncHandlingCommand<WorkspaceCreateCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ConfigService _configService;
    private readonly ContextService _contextService;
    private readonly ILogger<WorkspaceCreateCommand> _logger;

    public WorkspaceCreateCommand(
        IServiceClientFactory serviceClientFactory,
        ConfigService configService,
        ContextService contextService,
        ILogger<WorkspaceCreateCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _configService = configService ?? throw new ArgumentNullException(nameof(configService));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // Only the instance is resolved, not a workspace, since none exists yet. A failure returns
        // a parameter error before any remote call.
        var contextResult = _contextService.ResolveContext(parameters.InstanceLabel);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }
        var context = contextResult.Value;

        var wmsClient = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);

        // This is read before creation so that the count covers only workspaces that already
        // existed.
        var myWorkspace = await wmsClient.ListMyWorkspacesAsync(cancellationToken);

        var request = new CreateWorkspaceOptions(parameters.Name);
        var response = await wmsClient.CreateWorkspaceAsync(request, cancellationToken);

        // Example: with zero prior workspaces the new one becomes current; with two, the existing
        // selection stays and only the hint is logged.
        if (myWorkspace.Value.Count == 0)
        {
            var transaction = _configService.BeginTransaction();
            var instance = _configService.FindInstance(context.Instance.InstanceLabel);
            if (instance is null)
            {
                return CommandResponse.Error("No instance is selected. See 'belbezo instance use --help' to select instance.");
            }
            // The ID is stored as a string, and WorkspaceDeleteCommand parses it back with
            // Guid.TryParse to compare it.
            transaction.SetCurrentWorkspace(instance.InstanceLabel, response.Value.WorkspaceId.ToString());
            transaction.Commit();

            _logger.LogInformation("Workspace '{Name}' successfully created and selected as the current for instance '{InstanceLabel}'.", parameters.Name, instance.InstanceLabel);
        }
        else
        {
            // The workspace name is quoted in the suggested use command so it can be copied as is.
            _logger.LogInformation("Run '{CommandSignature} \"{Name}\"' to select the workspace as the current.", WorkspaceUseCommand.CommandSignature, parameters.Name);
        }


        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters
    {
        [Argument("name", "Workspace name")]
        public required string Name { get; init; }

        [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }
    }
}
