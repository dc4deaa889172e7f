/*
 * Sets the current workspace for an instance in the local configuration. The handler resolves the
 * given workspace ID or name to an ID within the chosen or current instance. It then looks that
 * instance up in the configuration, writes the workspace ID inside a configuration transaction,
 * and commits it. The confirmation message shows the resolved ID only when the user typed a name.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Instances;
using System.Linq.Expressions;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

/// <summary>
/// Stores the resolved workspace ID as the current workspace for the resolved instance in the
/// configuration.
/// </summary>
[Name("use"), Desc("Use the workspace as the current one")]
public class WorkspaceUseCommand(
    ConfigService configService,
    ContextService contextService) : IAsyncHandlingCommand<WorkspaceUseCommand.Parameters>
{
    /// <summary>
    /// Full command text for this command, available to other code in the assembly.
    /// </summary>
    internal const string CommandSignature = "belbezo workspace use";
    private readonly ConfigService _configService = configService ?? throw new ArgumentNullException(nameof(configService));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // Resolving the context turns a workspace name into its ID and checks that it exists in
        // the instance.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var context = contextResult.Value;
        var transaction = _configService.BeginTransaction();
        // The instance is looked up by the label of the resolved context. If it is not found, the
        // command returns before Commit, so no workspace is stored.
        var instance = _configService.FindInstance(context.Instance.InstanceLabel);

        if (instance == null)
        {
            return CommandResponse.Error("No instance is selected. See 'belbezo instance use --help' to select instance.");
        }

        // The workspace is stored as its GUID string, whatever form the user typed.
        transaction.SetCurrentWorkspace(instance.InstanceLabel, context.WorkspaceId.ToString());
        transaction.Commit();

        // When the argument was already a GUID, repeating the resolved ID would only duplicate it,
        // so the shorter message is used.
        if (Guid.TryParse(parameters.Workspace, out _))
        {
            return CommandResponse.Output($"Workspace '{parameters.Workspace}' successfully selected as the current for instance '{instance.InstanceLabel}'.");
        }
        else
        {
            return CommandResponse.Output($"Workspace '{parameters.Workspace}' ('{context.WorkspaceId}') successfully selected as the current for instance '{instance.InstanceLabel}'.");
        }
    }

    [CommandParameters]
    public class Parameters
    {
        /// <summary>
        /// Required positional argument that accepts either a workspace ID or a workspace name.
        /// </summary>
        [Argument("workspace", Description = "Workspace ID / Name")]
        public required string Workspace { get; init; }

        [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }
    }
}
