/*
 * Deletes a workspace through the workspace management service, then clears it from local config
 * if it was the current workspace of its instance. The handler resolves the instance and workspace
 * together and builds both the public and internal clients. It then picks hard deletion through
 * the internal client or soft deletion through the public one. Both paths share
 * TryForgetWorkspace, which runs only after the awaited remote delete has completed, so an
 * exception from the service leaves config untouched.
 */
using System.Diagnostics.CodeAnalysis;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Instances;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

/// <summary>
/// Deletes a workspace (soft by default, immediately with --hard) and then, if it was the current
/// workspace of its instance, clears the current workspace.
/// </summary>
[Name("delete")]
[Desc("Delete workspace")]
public class WorkspaceDeleteCommand : IAsyncHandlingCommand<WorkspaceDeleteCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ConfigService _configService;
    private readonly ContextService _contextService;

    public WorkspaceDeleteCommand(
        IServiceClientFactory serviceClientFactory,
        ConfigService configService,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _configService = configService ?? throw new ArgumentNullException(nameof(configService));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }
        var context = contextResult.Value;

        var wmsClient = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);
        // Both clients are created before branching, although each path uses only one of them.
        var wmsInternalClient = await _serviceClientFactory.CreateWorkspaceManagementInternalAsync(context, cancellationToken);

        // The option is nullable, so an absent flag (null) and an explicit false both fall through
        // to the soft delete below.
        if (parameters.IsHardDelete is true)
        {
            await wmsInternalClient.HardDeleteWorkspaceAsync(context.WorkspaceId, cancellationToken);

            if (!TryForgetWorkspace(context, out var forgetError))
            {
                return CommandResponse.Error(forgetError);
            }
            // The message reports the resolved GUID, not the name the user may have typed.
            return CommandResponse.Output($"Workspace '{context.WorkspaceId}' was hard deleted.");
        }

        await wmsClient.DeleteWorkspaceAsync(context.WorkspaceId, cancellationToken);
        if (!TryForgetWorkspace(context, out var error))
        {
            return CommandResponse.Error(error);
        }
        return CommandResponse.Output($"Workspace '{context.WorkspaceId}' was deleted.");
    }

    /// <summary>
    /// Clears the current workspace of the context's instance when it is the deleted one; error is
    /// non-null exactly when false is returned.
    /// </summary>
    private bool TryForgetWorkspace(CommandContextWithWorkspace context, [NotNullWhen(false)] out string? error)
    {
        // The transaction is opened before the lookup but committed only when the current
        // workspace matches; on the other paths it is left uncommitted.
        var transaction = _configService.BeginTransaction();

        var instance = _configService.FindInstance(context.Instance.InstanceLabel);
        if (instance is null)
        {
            error = "No instance is selected. See 'belbezo instance use --help' to select instance.";
            return false;
        }

        // A missing or non-GUID CurrentWorkspace fails TryParse and clears nothing. Example: a
        // current value equal to the deleted ID is forgotten, while a different ID is kept and the
        // method still returns true.
        if (Guid.TryParse(instance.CurrentWorkspace, out var current) && current == context.WorkspaceId)
        {
            transaction.ForgetCurrentWorkspace(instance.InstanceLabel);
            transaction.Commit();
        }

        // This is set to null on success to satisfy NotNullWhen(false) on the out parameter.
        error = null;
        return true;
    }

    [CommandParameters]
    public class Parameters
    {
        [Argument("workspace", "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.", MinArity = 0, MaxArity = 1)]
        public string? Workspace { get; init; }

        [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }

        [Option("hard", Description = "Delete the workspace immediately.")]
        public bool? IsHardDelete { get; init; }
    }
}
