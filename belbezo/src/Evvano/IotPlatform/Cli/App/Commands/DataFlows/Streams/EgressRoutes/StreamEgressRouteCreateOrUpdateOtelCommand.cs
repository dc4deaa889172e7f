/*
 * Creates or updates an OpenTelemetry egress route between a stream and an egress sink for one
 * egress source. Beyond filter, condition and description, it takes per-signal settings for logs,
 * traces and metrics: whether to emit each signal, whether to include queued-at and delivered-at
 * times, a minimum span age for traces, a bin for metrics, and labels per signal. All of these go
 * by name to the route service. The returned snapshot supplies the route to format and the
 * created-or-updated wording for the log.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

/// <summary>
/// The help text is a raw string literal, so its line breaks and blank lines appear as written.
/// </summary>
[Command("data-flows", "stream", "egress-route", "create-or-update", "open-telemetry", Aliases = ["otel"], Description =
"""
Create/Update OpenTelemetry Egress Route.

The Egress Route can be configured to add labels for logs, metrics and traces signals.
Tha available labels are:

- deviceId
- siteId
- streamGroupName
- streamName

To specify the label that should be added to the signal, use the corresponding parameter
with value adhering to the following syntax: '(labelName):(bool)'.

Example: '--log-labels deviceId:true'.

Multiple labels per signal can be specified by using the corresponding parameter multiple times.

If the label is not specified, existing configuration is not changed. To remove previously added label, set the value to 'false'.

""")]
public class StreamEgressRouteCreateOrUpdateOtelCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<StreamEgressRouteCreateOrUpdateOtelCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// The emit flags, the six include flags (queued-at and delivered-at for each signal), the span
    /// minimum age, the metrics bin and the three label options are all nullable, so any of them
    /// can be left out of an update.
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
        [ArgumentParser<StreamEgressRouteConditionOptionParser>]
        StreamEgressRouteConditionOption? Condition,
        [ArgumentParser<LogsOptionParser>]
        LogsOption? EmitLogs,
        [ArgumentParser<TracesOptionParser>]
        TracesOption? EmitTraces,
        [ArgumentParser<MetricsOptionParser>]
        MetricsOption? EmitMetrics,
        [ArgumentParser<LogsIncludeQueuedAtOptionParser>]
        LogsIncludeQueuedAtOption? LogsIncludeQueuedAt,
        [ArgumentParser<LogsIncludeDeliveredAtOptionParser>]
        LogsIncludeDeliveredAtOption? LogsIncludeDeliveredAt,
        [ArgumentParser<TracesIncludeQueuedAtOptionParser>]
        TracesIncludeQueuedAtOption? TracesIncludeQueuedAt,
        [ArgumentParser<TracesIncludeDeliveredAtOptionParser>]
        TracesIncludeDeliveredAtOption? TracesIncludeDeliveredAt,
        [ArgumentParser<MetricsIncludeQueuedAtOptionParser>]
        MetricsIncludeQueuedAtOption? MetricsIncludeQueuedAt,
        [ArgumentParser<MetricsIncludeDeliveredAtOptionParser>]
        MetricsIncludeDeliveredAtOption? MetricsIncludeDeliveredAt,
        [ArgumentParser<TracesSpanMinAgeOptionParser>]
        TracesSpanMinAgeOption? TracesSpanMinAge,
        [ArgumentParser<MetricsBinOptionParser>]
        MetricsBinOption? MetricsBin,
        [ArgumentParser<LogsLabelOptionParser>]
        LogsLabelOption? LogsLabel,
        [ArgumentParser<TracesLabelOptionParser>]
        TracesLabelOption? TracesLabel,
        [ArgumentParser<MetricsLabelOptionParser>]
        MetricsLabelOption? MetricsLabel,
        [ArgumentParser<TimestampFormatOptionParser>]
        TimestampFormatOption? TimestampFormat,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : StreamEgressRouteParametersBase
    {
        // Sink type comes from a new StreamEgressRouteCreateOrUpdateOtelOptions on each read.
        public override string EgressSinkType => new StreamEgressRouteCreateOrUpdateOtelOptions().GetEgressSinkType();
    }

    /// <summary>
    /// Runs three steps in a fixed order: build the configuration, call the service, then format
    /// and log. A failing service call stops before any output.
    /// </summary>
    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration merges Config with the parameters before the service call.
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Every argument is named, and each per-signal value keeps its logs, traces or metrics
        // prefix on both sides. Unlike the Delta route, there are no columns, compression or JSON
        // export arguments.
        var snapshot = await routeService.CreateOrUpdateOtelAsync(
            streamName: parameters.StreamName,
            sinkName: parameters.EgressSinkName,
            filter: parameters.Filter,
            condition: parameters.Condition,
            description: parameters.Description,
            emitLogs: parameters.EmitLogs,
            emitTraces: parameters.EmitTraces,
            emitMetrics: parameters.EmitMetrics,
            logsIncludeQueuedAt: parameters.LogsIncludeQueuedAt,
            logsIncludeDeliveredAt: parameters.LogsIncludeDeliveredAt,
            tracesIncludeQueuedAt: parameters.TracesIncludeQueuedAt,
            tracesIncludeDeliveredAt: parameters.TracesIncludeDeliveredAt,
            metricsIncludeQueuedAt: parameters.MetricsIncludeQueuedAt,
            metricsIncludeDeliveredAt: parameters.MetricsIncludeDeliveredAt,
            tracesSpanMinAge: parameters.TracesSpanMinAge,
            metricsBin: parameters.MetricsBin,
            logsLabel: parameters.LogsLabel,
            tracesLabel: parameters.TracesLabel,
            metricsLabel: parameters.MetricsLabel,
            timestampFormat: parameters.TimestampFormat,
            source: parameters.EgressSource,
            cancellationToken: cancellationToken);

        // Only the snapshot's EgressRoute is formatted; Created false logs 'Successfully updated
        // egress route.'
        formatter.Format(snapshot.EgressRoute, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress route.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
