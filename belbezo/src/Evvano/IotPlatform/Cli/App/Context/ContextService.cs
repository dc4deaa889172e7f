using Evvano.IotPlatform.Cli.App.Instances;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Context;

/// <summary>
/// Resolves the instance, account and workspace a command runs against from its options and the
/// stored configuration.
/// </summary>
public class ContextService
{
    /// <summary>
    /// The built-in default workspace, answered locally without a service call.
    /// </summary>
    public static readonly Guid DefaultWorkspaceId = Guid.Empty;
    public const string DefaultWorkspaceName = "Default";

    private readonly ConfigService _configService;
    private readonly IServiceClientFactory _serviceClientFactory;

    public ContextService(ConfigService configService, IServiceClientFactory serviceClientFactory)
    {
        _configService = configService ?? throw new ArgumentNullException(nameof(configService));
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    }

    /// <summary>
    /// The instance with the given label, or the default instance when no label is given, with its
    /// default account; no service is called.
    /// </summary>
    public ContextResult<CommandContext> ResolveContext(string? instanceLabel)
    {
        var instance = instanceLabel is null ? _configService.FindDefaultInstance() : _configService.FindInstance(instanceLabel);
        if (instance is null)
        {
            return ContextResult<CommandContext>.InvalidCommand(instanceLabel is null
                ? "No instance is selected. See 'belbezo instance use --help' to select instance."
                : $"Instance '{instanceLabel}' not configured. See 'belbezo login --help' to configure it.");
        }

        if (instance.DefaultAccount is null)
        {
            return ContextResult<CommandContext>.InvalidCommand("You are currently not logged in. Please use the 'belbezo login' command.");
        }

        return ContextResult.Success(new CommandContext(instance, instance.DefaultAccount));
    }

    public async Task<ContextResult<CommandContextWithWorkspace>> ResolveContextAsync(string? instanceLabel, string? workspace, CancellationToken cancellationToken)
    {
        var contextResult = ResolveContext(instanceLabel);
        if (!contextResult.IsSuccess)
        {
            return ContextResult<CommandContextWithWorkspace>.InvalidCommand(contextResult.Error);
        }

        var workspaceIdResult = await ResolveWorkspaceIdAsync(contextResult.Value, workspace, cancellationToken);
        if (!workspaceIdResult.IsSuccess)
        {
            return ContextResult<CommandContextWithWorkspace>.InvalidCommand(workspaceIdResult.Error);
        }

        return ContextResult.Success(contextResult.Value.WithWorkspace(workspaceIdResult.Value));
    }

    /// <summary>
    /// A workspace ID is taken as is, a name is looked up among the user's workspaces, and no
    /// workspace means the instance's current one.
    /// </summary>
    public async Task<ContextResult<Guid>> ResolveWorkspaceIdAsync(CommandContext context, string? workspace, CancellationToken cancellationToken)
    {
        if (workspace is null)
        {
            return context.Instance.CurrentWorkspace is null
                ? ContextResult<Guid>.InvalidCommand("No workspace is selected. Specify parameter 'workspace' or see 'belbezo workspace use --help' to select one.")
                : ContextResult.Success(Guid.Parse(context.Instance.CurrentWorkspace));
        }

        if (Guid.TryParse(workspace, out var workspaceId))
        {
            return ContextResult.Success(workspaceId);
        }

        var client = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);
        var workspaces = (await client.ListMyWorkspacesAsync(cancellationToken)).Value
            .Where(w => w.DisplayName.Equals(workspace, StringComparison.OrdinalIgnoreCase))
            .ToList();

        return workspaces.Count switch
        {
            0 => ContextResult<Guid>.InvalidCommand($"Workspace '{workspace}' not found."),
            1 => ContextResult.Success(workspaces[0].WorkspaceId),
            _ => ContextResult<Guid>.InvalidCommand($"Multiple workspaces found with name '{workspace}'. Please specify the workspace ID."),
        };
    }
}
