/*
 * Bundles the chosen instance and account for a command; WithWorkspace extends the same pair with
 * a workspace id.
 */
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Instances.Models;

namespace Evvano.IotPlatform.Cli.App.Context;

public record CommandContext(Instance Instance, Account Account)
{
    public CommandContextWithWorkspace WithWorkspace(Guid workspaceId)
    {
        return new(this.Instance, this.Account, workspaceId);
    }
}
