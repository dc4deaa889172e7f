/*
 * Creates or updates an Azure Service Bus egress route from a stream, a sink and an egress source.
 * Optional settings are filter, columns, condition, timestamp format, queued-at and delivered-at
 * flags and description. The route service result is formatted, and its Created flag decides the
 * log wording.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "create-or-update", "service-bus", Aliases = ["sb"], Description = "Create/Update Azure Service Bus Egress Route")]
public class StreamEgressRouteCreateOrUpdateServiceBusCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<StreamEgressRouteCreateOrUpdateServiceBusCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Same parameter set as the Event Hub route: no JSON export and no compression, and only the
    /// stream name, sink name and source are non-nullable.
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
        /// Sink type comes from a new StreamEgressRouteCreateOrUpdateServiceBusOptions each time
        /// the property is read.
        /// </summary>
        public override string EgressSinkType => new StreamEgressRouteCreateOrUpdateServiceBusOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration combines Config with the parameters first.
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Arguments are named, so the order here (description after the inclusion flags) does not
        // have to follow the service signature.
        var snapshot = await routeService.CreateOrUpdateServiceBusAsync(
            streamName: parameters.StreamName,
            sinkName: parameters.EgressSinkName,
            filter: parameters.Filter,
            condition: parameters.Condition,
            columns: parameters.Columns,
            timestampFormat: parameters.TimestampFormat,
            includeQueuedAt: parameters.IncludeQueuedAt,
            includeDeliveredAt: parameters.IncludeDeliveredAt,
            description: parameters.Description,
            source: parameters.EgressSource,
            cancellationToken: cancellationToken);

        // The formatted value is snapshot.EgressRoute; for example, Created true logs
        // 'Successfully created egress route.'
        formatter.Format(snapshot.EgressRoute, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress route.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
