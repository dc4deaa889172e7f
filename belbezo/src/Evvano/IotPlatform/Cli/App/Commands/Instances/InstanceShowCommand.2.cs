/*
 * Shows one configured instance, named by label or resolved from the configuration when no label
 * is given. The resolved instance and its default account form a CommandContext, which is used to
 * create a workspace management client. ResolveViewAsync then uses that client to look up the
 * current workspace's display name before the instance is turned into an InstanceView for output.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Commands.Instances.Views;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Instances;
using Evvano.IotPlatform.Cli.App.Instances.Models;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.InstanceMetadata.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Name("show")]
[Desc("Show instance details")]
public class InstanceShowCommand(ConfigService instanceService, IServiceClientFactory serviceClientFactory) : IAsyncHandlingCommand<InstanceShowCommand.Parameters>
{
    public async Task<CommandResponse> HandleAsync(InstanceShowCommand.Parameters parameters, CancellationToken cancellationToken)
    {
        var configTransaction = instanceService.BeginTransaction();

        if (!configTransaction.TryResolveInstanceFromConfig(parameters.InstanceLabel, out var resolvedInstance))
        {
            // A null label here means none was passed and resolution still failed, so the error
            // lists the configured instances; for example, labels dev and prod are shown as 'dev',
            // 'prod'.
            if (parameters.InstanceLabel is null)
            {
                var instances = string.Join(", ", configTransaction.ListAvailableInstances().Select(i => $"'{i}'"));
                // The list is appended by concatenation rather than interpolation, so both {0}
                // placeholders stay for BadParameters to fill for the InstanceLabel parameter.
                return CommandResponse.BadParameters<Parameters>("No default instance configured. Parameter '{0}' must be provided or command 'belbezo instance use' used to configure default instance. Try specifying parameter '{0}' to specify one of the following instances that are currently configured: " + instances + ".", p => p.InstanceLabel);
            }
            return CommandResponse.BadParameters<Parameters>("Instance defined by '{0}' not found.", p => p.InstanceLabel);
        }

        // A default account is required because the service client is built from the instance
        // together with that account.
        if (resolvedInstance.DefaultAccount is null)
        {
            return CommandResponse.BadParameters<Parameters>($"No default account configured for instance '{resolvedInstance.InstanceLabel}'.");
        }

        var commandContext = new CommandContext(resolvedInstance, resolvedInstance.DefaultAccount);

        var wmsClient = await serviceClientFactory.CreateWorkspaceManagementAsync(commandContext, cancellationToken);

        var view = await ResolveViewAsync(resolvedInstance, wmsClient, cancellationToken);

        return CommandResponse.Output(view);
    }

    private static async Task<InstanceView> ResolveViewAsync(Instance resolvedInstance, WorkspaceManagementClient wmsClient, CancellationToken cancellationToken)
    {
        string? workspaceDisplayName = null;

        if (resolvedInstance.CurrentWorkspace is not null)
        {
            // The remote call is made only when a current workspace is stored, and that stored
            // string must parse as a GUID, otherwise Guid.Parse throws FormatException.
            var workspaceResponse = await wmsClient.GetWorkspaceAsync(Guid.Parse(resolvedInstance.CurrentWorkspace), cancellationToken);
            workspaceDisplayName = workspaceResponse.Value.DisplayName;
        }

        var view = InstanceView.FromDomainModel(resolvedInstance, workspaceDisplayName);

        return view;
    }

    [CommandParameters]
    public class Parameters
    {
        [Argument("instance-label", Description = "Label of the existing instance to show. If not specified, current instance is used.", MinArity = 0, MaxArity = 1)]
        public string? InstanceLabel { get; init; }
    }
}
