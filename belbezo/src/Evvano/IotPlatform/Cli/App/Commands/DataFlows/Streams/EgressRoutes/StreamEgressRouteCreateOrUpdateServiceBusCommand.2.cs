/*
 * Defines the command that checks create-or-update options for a Service Bus egress route and
 * hands them to StreamEgressRouteService. The generated parameter class fills Parameters first,
 * and RunAsync validates the option combinations before any service call.
 */
using Zenbedex.System.CommandLine;
using Evvano.IotPlatform.Cli.App.Services;
using Evvano.IotPlatform.Cli.Sdk.Exceptions;
using Evvano.IotPlatform.IngressManagement.Protocols.Core.Routing;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[GeneratedCommand]
public sealed partial class StreamEgressRouteCreateOrUpdateServiceBusCommand : CliCommandBase<StreamEgressRouteCreateOrUpdateServiceBusCommand.Parameters>
{
    private const string _example = """
        # Create/Update Egress Route forwarding Messages to Service Bus
        belbezo data-flows streams egress-routes create-or-update-aam \
        --stream-group-name the_stream-group \
        --stream-name the_stream \
        --egress-route-name my_egress-route \
        --egress-sink-name my_service-bus-sink \
        --input Messages
        """;

    internal override Task<ExitCode> RunAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // The three name arguments are not counted here. A request with only those names has
        // nothing to change and is rejected. WithoutFilter is checked with HasValue, so
        // '--without-filter false' counts as passed.
        if(!parameters.Input.HasValue && parameters.EgressSinkName == null && parameters.Filter == null && !parameters.WithoutFilter.HasValue && parameters.IsEnabled == null && parameters.DisablePayloadEmbedding == null && parameters.PartitionCount == null)
        {
            throw new UsageException("At least one option of '--input', '--egress-sink-name'', '--filter', '--without-filter', '--is-enabled', '--disable-payload-embedding' or '--partition-count' must be passed.");
        }
        // Only a true value conflicts, so a filter combined with '--without-filter false' is
        // accepted.
        if(parameters.WithoutFilter == true && parameters.Filter is not null)
        {
            throw new UsageException("The parameters '--filter' and '--without-filter' cannot be used at the same time.");
        }

        StreamEgressRouteService service = Context.CreateService<StreamEgressRouteService>();
        // Nullable options go through as they are, and the service's task is returned without
        // awaiting it.
        return service.CreateOrUpdateServiceBusEgressRouteAsync(parameters.StreamGroupName, parameters.StreamName, parameters.EgressRouteName, parameters.EgressSinkName, parameters.Input, parameters.IsEnabled, parameters.Filter, parameters.WithoutFilter, parameters.DisablePayloadEmbedding, parameters.PartitionCount, parameters.Workspace, cancellationToken);
    }
}
