/*
 * Handles the stream "get" command. The context is resolved from the instance label and workspace,
 * an ingress management client for that workspace is created, and the named stream is fetched
 * together with its egress routes. The result is written out through an output transformer that
 * hides the stream's Version property. A failed context lookup returns a bad-parameters response
 * carrying the resolution error before any service call.
 */
using System;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Sdk;
using System.Threading;
using System.Threading.Tasks;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Name("get")]
[Desc("Get Stream")]
public class StreamGetCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<StreamGetCommand.Parameters>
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

        // Stops before creating a client, so no network call is made when the context cannot be
        // resolved.
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        IngressManagementClientForWorkspace ingressManagementClient =
            await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        var response = await ingressManagementClient.GetStreamAsync(parameters.StreamGroupName, parameters.StreamName, cancellationToken);

        // The transformer is built from the same object being output; only Version is hidden and
        // every other property is rendered.
        OutputTransformerForObject<StreamWithEgressRoutes> outputTransformer = OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version);

        // Both the value and the transformer must be passed; passing the value alone would show
        // Version too.
        return CommandResponse.Output(
            response.Value,
            outputTransformer: outputTransformer);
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
