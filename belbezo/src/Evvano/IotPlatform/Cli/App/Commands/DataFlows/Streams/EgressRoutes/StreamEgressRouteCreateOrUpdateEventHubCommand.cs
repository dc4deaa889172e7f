/*
 * Creates or updates an Azure Event Hub egress route from a stream, a sink and an egress source.
 * Optional settings are filter, columns, condition, timestamp format, queued-at and delivered-at
 * flags and description. The returned route is formatted and the outcome logged.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "create-or-update", "event-hub", Aliases = ["eh"], Description = "Create/Update Azure Event Hub Egress Route")]
public class StreamEgressRouteCreateOrUpdateEventHubCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<StreamEgressRouteCreateOrUpdateEventHubCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Compared with the Delta route, this record has no JSON export and no compression option.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption StreamName,
        [ArgumentParser<EgressSinkNameOptionParser>]
        EgressSinkNameOption EgressSinkName,
        [ArgumentParser<EgressSourceOptionParser>]
        EgressSourceOption EgressSource,
        [ArgumentParser<SqlFilterOptionParser>]
        SqlFilterOption? Filter,
        [ArgumentParser<ColumnsOptionParser>]
        ColumnsOption? Columns,
        [ArgumentParser<StreamEgressRouteConditionOptionParser>]
        StreamEgressRouteConditionOption? Condition,
        [ArgumentParser<TimestampFormatOptionParser>]
        TimestampFormatOption? TimestampFormat,
        [ArgumentParser<IncludeQueuedAtOptionParser>]
        IncludeQueuedAtOption? IncludeQueuedAt,
        [ArgumentParser<IncludeDeliveredAtOptionParser>]
        IncludeDeliveredAtOption? IncludeDeliveredAt,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : StreamEgressRouteParametersBase
    {
        /// <summary>
        /// Sink type is read from a new StreamEgressRouteCreateOrUpdateEventHubOptions each time.
        /// </summary>
        public override string EgressSinkType => new StreamEgressRouteCreateOrUpdateEventHubOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration merges Config with these parameters before the service call.
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Named arguments keep the mapping explicit, so the call does not depend on the service's
        // parameter order; nullable values are passed through without defaults.
        var snapshot = await routeService.CreateOrUpdateEventHubAsync(
            streamName: parameters.StreamName,
            sinkName: parameters.EgressSinkName,
            filter: parameters.Filter,
            condition: parameters.Condition,
            columns: parameters.Columns,
            timestampFormat: parameters.TimestampFormat,
            description: parameters.Description,
            includeQueuedAt: parameters.IncludeQueuedAt,
            includeDeliveredAt: parameters.IncludeDeliveredAt,
            source: parameters.EgressSource,
            cancellationToken: cancellationToken);

        // The EgressRoute from the snapshot is formatted; the snapshot's Created flag picks
        // 'created' or 'updated' for the log.
        formatter.Format(snapshot.EgressRoute, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress route.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
