/*
 * Creates or updates a Delta egress route that connects a stream to an egress sink for a given
 * egress source. Optional settings are filter, columns, condition, timestamp format, JSON export,
 * compression, timestamp inclusion flags and description. The route service call uses named
 * arguments; the returned route is then formatted and a log line says whether it was created or
 * updated.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "create-or-update", "delta", Description = "Create/Update Delta Egress Route")]
public class StreamEgressRouteCreateOrUpdateDeltaCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<StreamEgressRouteCreateOrUpdateDeltaCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Stream name, sink name and egress source are non-nullable, the same three values that get
    /// and delete take; every other parameter is nullable and forwarded unchanged.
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
        [ArgumentParser<ExportJsonInfoAsStringOptionParser>]
        ExportJsonInfoAsStringOption? ExportJsonInfoAsString,
        [ArgumentParser<CompressionOptionParser>]
        CompressionOption? Compression,
        [ArgumentParser<IncludeQueuedAtOptionParser>]
        IncludeQueuedAtOption? IncludeQueuedAt,
        [ArgumentParser<IncludeDeliveredAtOptionParser>]
        IncludeDeliveredAtOption? IncludeDeliveredAt,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : StreamEgressRouteParametersBase
    {
        /// <summary>
        /// Sink type comes from a new StreamEgressRouteCreateOrUpdateDeltaOptions on every read of
        /// the property.
        /// </summary>
        public override string EgressSinkType => new StreamEgressRouteCreateOrUpdateDeltaOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Named arguments make the order independent of CreateOrUpdateDeltaAsync's signature; the
        // ExportJsonInfoAsString option maps to the exportJsonAsString parameter.
        var snapshot = await routeService.CreateOrUpdateDeltaAsync(
            streamName: parameters.StreamName,
            sinkName: parameters.EgressSinkName,
            filter: parameters.Filter,
            condition: parameters.Condition,
            columns: parameters.Columns,
            timestampFormat: parameters.TimestampFormat,
            exportJsonAsString: parameters.ExportJsonInfoAsString,
            description: parameters.Description,
            includeQueuedAt: parameters.IncludeQueuedAt,
            includeDeliveredAt: parameters.IncludeDeliveredAt,
            compression: parameters.Compression,
            source: parameters.EgressSource,
            cancellationToken: cancellationToken);

        // Only the EgressRoute part of the snapshot is printed; Created drives the log wording, so
        // true logs 'Successfully created egress route.'
        formatter.Format(snapshot.EgressRoute, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress route.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
