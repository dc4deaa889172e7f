/*
 * Finds which egress routes send data to a named egress sink in the resolved workspace. After
 * resolving the context, it fetches a workspace snapshot through the internal ingress management
 * client and checks that the sink exists. It then walks the stream groups, their streams and each
 * stream's egress routes, keeping every route whose sink name matches. Each match becomes a
 * ViewItem holding the group, stream and route names plus the route input.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("list-routes")]
[Desc("List Egress Routes associated with Egress Sinks")]
public class EgressSinkListRoutesCommand(IServiceClientFactory serviceClientFactory, ContextService contextService) : IAsyncHandlingCommand<EgressSinkListRoutesCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters(contextResult.Error);
        }

        // The snapshot call is made on the internal client, not on the client the get-secret and
        // list commands create.
        var client = await _serviceClientFactory.CreateIngressManagementInternalAsync(contextResult.Value, cancellationToken);

        // IncludeAllEgressSinks is set so that the snapshot's EgressSinks collection can be
        // searched for the requested name below.
        var sinkFilter = new SnapshotFilter()
        {
            IncludeAllEgressSinks = true,
        };

        var snapshotResult = await client.GetWorkspaceSnapshotAsync(contextResult.Value.WorkspaceId, sinkFilter, cancellationToken);
        var snapshot = snapshotResult.Value;
        // String == compares ordinally and case-sensitively. SingleOrDefault returns null when no
        // sink matches and throws if two sinks share the name.
        var sink = snapshot.EgressSinks.SingleOrDefault(es => es.Name == parameters.Name);

        if (sink == null)
        {
            // A missing sink gives an error. An empty result list means instead that the sink
            // exists but no route targets it.
            return CommandResponse.Error($"Egress sink '{parameters.Name}' not found in workspace '{snapshot.WorkspaceId}'.");
        }

        var viewItems = new List<ViewItem>();

        foreach (var stream in snapshot.StreamGroups)
        {
            foreach (var route in stream.Streams)
            {
                foreach (var egressRoute in route.EgressRoutes)
                {
                    // sink.Name equals parameters.Name at this point, so routes are matched on the
                    // exact name the user gave.
                    if (egressRoute.Properties.EgressSinkName == sink.Name)
                    {
                        var viewItem = new ViewItem(stream.Name, route.Name, egressRoute.Name, egressRoute.Properties.Input);
                        viewItems.Add(viewItem);
                    }
                }
            }
        }

        return CommandResponse.Output(viewItems);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Option("name", Alias = "-n", Description = "Egress Sink name")]
        public required string Name { get; init; }
    }

    /// <summary>
    /// One row per matching route, listed in snapshot order, which flattens the group, stream and
    /// route nesting.
    /// </summary>
    private record ViewItem(
        string StreamGroupName,
        string StreamName,
        string EgressRouteName,
        EgressRouteInput Input);
}
