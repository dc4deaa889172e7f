/*
 * Creates or updates a SQL egress route linking a stream to an egress sink for an egress source.
 * Optional settings are filter, columns, condition, timestamp format, JSON export, inclusion flags
 * and description; there is no compression option. The returned route is formatted and the outcome
 * logged.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "create-or-update", "sql", Description = "Create/Update SQL Egress Route")]
public class StreamEgressRouteCreateOrUpdateSqlCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<StreamEgressRouteCreateOrUpdateSqlCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Uses ExportJsonAsStringOption, whereas the Delta route uses ExportJsonInfoAsStringOption;
    /// both reach the service as exportJsonAsString.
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
        [ArgumentParser<ExportJsonAsStringOptionParser>]
        ExportJsonAsStringOption? ExportJsonAsString,
        [ArgumentParser<IncludeQueuedAtOptionParser>]
        IncludeQueuedAtOption? IncludeQueuedAt,
        [ArgumentParser<IncludeDeliveredAtOptionParser>]
        IncludeDeliveredAtOption? IncludeDeliveredAt,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : StreamEgressRouteParametersBase
    {
        /// <summary>
        /// Sink type is taken from a new StreamEgressRouteCreateOrUpdateSqlOptions on each read.
        /// </summary>
        public override string EgressSinkType => new StreamEgressRouteCreateOrUpdateSqlOptions().GetEgressSinkType();
    }

    /// <summary>
    /// A failing service call throws before any formatting or logging, so no partial output is
    /// written.
    /// </summary>
    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration merges Config with the parameters.
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // All arguments are named, so their order here is free; nullable options are forwarded
        // without substituting defaults.
        var snapshot = await routeService.CreateOrUpdateSqlAsync(
            streamName: parameters.StreamName,
            sinkName: parameters.EgressSinkName,
            filter: parameters.Filter,
            condition: parameters.Condition,
            columns: parameters.Columns,
            timestampFormat: parameters.TimestampFormat,
            exportJsonAsString: parameters.ExportJsonAsString,
            description: parameters.Description,
            includeQueuedAt: parameters.IncludeQueuedAt,
            includeDeliveredAt: parameters.IncludeDeliveredAt,
            source: parameters.EgressSource,
            cancellationToken: cancellationToken);

        // Only EgressRoute from the snapshot is formatted; Created chooses between 'created' and
        // 'updated' in the log.
        formatter.Format(snapshot.EgressRoute, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress route.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
