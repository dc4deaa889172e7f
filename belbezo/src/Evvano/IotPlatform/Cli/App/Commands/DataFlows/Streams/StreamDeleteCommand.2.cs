/*
 * Handles the stream "delete" command. It resolves the instance and workspace context from the
 * parameters, builds an ingress management client scoped to that workspace, asks it to delete the
 * named stream in the named group, and then returns a confirmation message. If context resolution
 * fails, it returns a bad-parameters response before any client is created.
 */
using System;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Sdk;
using System.Threading;
using System.Threading.Tasks;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Name("delete")]
[Desc("Delete Stream")]
public class StreamDeleteCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<StreamDeleteCommand.Parameters>
{
    /// <summary>
    /// Null dependencies are rejected when the command is constructed, so a missing service fails
    /// there rather than partway through HandleAsync.
    /// </summary>
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory
        ?? throw new ArgumentNullException(nameof(serviceClientFactory));

    private readonly ContextService _contextService = contextService
        ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(
            parameters.InstanceLabel,
            parameters.Workspace,
            cancellationToken);

        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        IngressManagementClientForWorkspace ingressManagementClient =
            await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // Exceptions from the delete call are not caught here, so the success message is returned
        // only when this call completes.
        await ingressManagementClient.DeleteStreamAsync(parameters.StreamGroupName, parameters.StreamName, cancellationToken);

        return CommandResponse.Output($"Stream '{parameters.StreamName}' in Stream Group '{parameters.StreamGroupName}' deleted successfully.");
    }

    /// <summary>
    /// Only the group and stream names are declared here; InstanceLabel and Workspace, read in
    /// HandleAsync, come from ConfigOverwriteParameters.
    /// </summary>
    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Argument("stream-group-name", "Stream Group name")]
        public required string StreamGroupName { get; init; }

        [Argument("stream-name", "Stream name")]
        public required string StreamName { get; init; }
    }
}
