/*
 * Lists the egress routes of a stream, either as bare names or as full route objects. After
 * resolving the CLI context and creating an ingress management client, it reads the stream to get
 * its route names. Without `--show-details` it prints those names directly. With the flag, it
 * fetches each named route and prints them all with `Version` hidden.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using System.Linq.Expressions;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("list"), Desc("List Egress Routes")]
public class StreamEgressRouteListCommand : IAsyncHandlingCommand<StreamEgressRouteListCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public StreamEgressRouteListCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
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

        var imsClient = await _serviceClientFactory.CreateIngressManagementAsync(context.Value, cancellationToken);
        // The stream is fetched first because its `EgressRoutes` collection supplies the route
        // names used in both output modes.
        var streamResponse = await imsClient.GetStreamAsync(parameters.StreamGroupName, parameters.StreamName, cancellationToken);

        // The default mode costs a single service call and prints only the names held on the
        // stream.
        if (!parameters.ShowDetails)
        {
            return CommandResponse.Output(streamResponse.Value.EgressRoutes);
        }

        // Details mode makes one extra get call per route, awaited one after another, so a stream
        // with 5 routes means 6 calls in total. The output keeps the stream's route order, and an
        // empty route list yields an empty output list.
        var egressRoutes = new List<EgressRoute>();
        foreach (var egressRouteName in streamResponse.Value.EgressRoutes)
        {
            var egressRouteResponse = await imsClient.GetEgressRouteAsync(parameters.StreamGroupName, parameters.StreamName, egressRouteName, cancellationToken);
            egressRoutes.Add(egressRouteResponse.Value);
        }

        // `ForEach` applies the `Version` hiding to every route in the list.
        var outputModel = OutputTransformer.ForEach(egressRoutes)
            .HideProperty(v => v.Version);

        return CommandResponse.Output(egressRoutes, transformer: outputModel);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Argument("stream-group-name", "Stream Group name")]
        public required string StreamGroupName { get; init; }

        [Argument("stream-name", "Stream name")]
        public required string StreamName { get; init; }

        /// <summary>
        /// Defaults to false, so names alone are shown unless `-d` is given.
        /// </summary>
        [Option("show-details", Alias = "-d", Description = "Show Egress Routes details", DefaultValue = false)]
        public required bool ShowDetails { get; init; }
    }
}
