/*
 * Handles the stream "get-secret" command. It follows the same sequence as the other stream
 * commands: resolve the context, or return a bad-parameters response on failure, then create a
 * workspace-scoped ingress management client. It then requests the stream's secrets by group and
 * stream name. The returned value is written out as it is, with no output transformer, so no
 * property is hidden.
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

[Name("get-secret")]
[Desc("Get Stream connection string to the custom storage account")]
public class StreamGetSecretCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<StreamGetSecretCommand.Parameters>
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

        // A different client call from the "get" command; it reads the stream's secrets rather
        // than the stream definition.
        var response = await ingressManagementClient.GetStreamSecretsAsync(parameters.StreamGroupName, parameters.StreamName, cancellationToken);

        // Outputs response.Value directly; unlike the "get" command, no property is filtered from
        // the output.
        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Argument("stream-group-name", "Stream Group name")]
        public required string StreamGroupName { get; init; }

        [Argument("stream-name", "Stream name")]
        public required string StreamName { get; init; }
    }
}
