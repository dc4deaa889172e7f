/*
 * Handles the stream "list" command, which needs only a stream group name. After the context is
 * resolved and a workspace-scoped client is created, it fetches the whole stream group and outputs
 * just its Streams collection. A failed context resolution returns a bad-parameters response and
 * makes no service call.
 */
using System;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.IngressManagement.Sdk;
using System.Threading;
using System.Threading.Tasks;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Name("list")]
[Desc("List Streams")]
public class StreamListCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<StreamListCommand.Parameters>
{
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

        // There is no separate list call; the streams are read from the group response, so a
        // missing group surfaces through this call.
        var response = await ingressManagementClient.GetStreamGroupAsync(parameters.StreamGroupName, cancellationToken);

        // Only the Streams collection is output; the other properties of the group are dropped
        // from the output.
        return CommandResponse.Output(response.Value.Streams);
    }

    /// <summary>
    /// Unlike the other stream commands, this takes no stream name, only the group to list.
    /// </summary>
    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Argument("stream-group-name", "Stream Group name")]
        public required string StreamGroupName { get; init; }
    }
}
