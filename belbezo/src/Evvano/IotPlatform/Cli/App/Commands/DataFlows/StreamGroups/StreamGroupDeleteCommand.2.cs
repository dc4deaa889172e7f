/*
 * Deletes one stream group by name from the workspace resolved for the command. HandleAsync
 * resolves the instance and workspace context first and returns a parameter error if that fails.
 * Only after that does it build the ingress management client and send the delete.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Name("delete"), Desc("Delete Stream Group")]
public class StreamGroupDeleteCommand : IAsyncHandlingCommand<StreamGroupDeleteCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public StreamGroupDeleteCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        ContextResult<CommandContextWithWorkspace> contextResult = await _contextService.ResolveContextAsync(
            parameters.InstanceLabel,
            parameters.Workspace,
            cancellationToken);

        // Without a resolved workspace there is nothing to build a client from, so the command
        // stops with the resolver's error.
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        IngressManagementClientForWorkspace client =
            await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // The result is not inspected; the success message below is reached only if this call
        // returns without throwing.
        await client.DeleteStreamGroupAsync(
            parameters.StreamGroupName,
            cancellationToken);

        return CommandResponse.Output($"Stream group '{parameters.StreamGroupName}' deleted successfully.");
    }

    [Zenbedex.System.CommandLine.Commands.Parameters.CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Positional name argument; it is the only command-specific input besides the inherited
        /// instance and workspace settings.
        /// </summary>
        [Argument("name", "Stream Group name")]
        public required string StreamGroupName { get; init; }
    }
}
