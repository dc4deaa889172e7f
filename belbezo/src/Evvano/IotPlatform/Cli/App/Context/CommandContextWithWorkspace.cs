using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Instances.Models;

namespace Evvano.IotPlatform.Cli.App.Context;

/// <summary>
/// A command context with the workspace that workspace-scoped clients act on.
/// </summary>
public record CommandContextWithWorkspace(Instance Instance, Account Account, Guid WorkspaceId) : CommandContext(Instance, Account);
