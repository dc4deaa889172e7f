/*
 * Fetches a single egress route by stream group, stream and route name, then prints it. The
 * command resolves the CLI context from the instance label and workspace, returning bad parameters
 * on failure, and then creates an ingress management client. It makes one get call and outputs the
 * route with its `Version` property hidden.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using System.Linq.Expressions;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("get"), Desc("Get Egress Route")]
public class StreamEgressRouteGetCommand : IAsyncHandlingCommand<StreamEgressRouteGetCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public StreamEgressRouteGetCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var context = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!context.IsSuccess)
        {
            return CommandResponse.BadParameters(context.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(context.Value, cancellationToken);

        // The response status is not inspected; `response.Value` is passed straight to output.
        var response = await client.GetEgressRouteAsync(parameters.StreamGroupName, parameters.StreamName, parameters.EgressRouteName, cancellationToken);

        // `Version` is hidden so the printed route has the same shape as in the create/update and
        // list commands.
        var outputModel = OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version);

        return CommandResponse.Output(response.Value, transformer: outputModel);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// All three names are required options, so they identify exactly one route under one
        /// stream in one stream group.
        /// </summary>
        [Option("stream-group-name", Alias = "-g", Description = "Stream Group name")]
        public required string StreamGroupName { get; init; }

        [Option("stream-name", Alias = "-s", Description = "Stream name")]
        public required string StreamName { get; init; }

        [Option("egress-route-name", Alias = "-n", Description = "Egress Route name")]
        public required string EgressRouteName { get; init; }
    }
}
