/*
 * Creates or updates an OpenTelemetry egress route on a stream from the command line. HandleAsync
 * resolves the instance and workspace context, opens an ingress-management client for it, turns
 * the optional per-signal label options into an OTel config through TryGetSignalConfig, and sends
 * a single create-or-update request that carries partitioning, properties and filter. The response
 * status decides whether an update or a creation is logged. The returned route is printed with its
 * Version property hidden. Parameter validation checks the partition count and pairs the filter
 * value with the without-filter flag.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Partitioning;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using static Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel.OtelEgressRouteConfigCommand;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("open-telemetry", Alias = "otel")]
[Desc(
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
public class StreamEgressRouteCreateOrUpdateOtelCommand : IAsyncHandlingCommand<StreamEgressRouteCreateOrUpdateOtelCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamEgressRouteCreateOrUpdateOtelCommand> _logger;

    /// <summary>
    /// Each dependency is checked here, so a missing registration throws ArgumentNullException at
    /// construction instead of failing later inside HandleAsync.
    /// </summary>
    public StreamEgressRouteCreateOrUpdateOtelCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService,
        ILogger<StreamEgressRouteCreateOrUpdateOtelCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // A context that fails to resolve is reported as bad parameters before any service client
        // is created or any request is sent.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);

        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters(contextResult.Error);
        }

        var serviceClientForWorkspace = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);


        // Config stays null when none of the three label options is given, so the request then
        // carries no OTel settings at all.
        EgressRouteConfigCommand? config = null;
        // Once any label option is present, all three are parsed. An absent option passes as a
        // null SignalConfig for that signal. Parsing runs logs, then metrics, then traces, and the
        // first error is tied to the option that caused it.
        if (parameters.LogLabels is not null || parameters.MetricsLabels is not null || parameters.TracesLabels is not null)
        {
            if (!TryGetSignalConfig(parameters.LogLabels, out var logConfig, out var logError))
            {
                return CommandResponse.BadParameters<Parameters>(logError, p => p.LogLabels);
            }
            if (!TryGetSignalConfig(parameters.MetricsLabels, out var metricsConfig, out var metricsError))
            {
                return CommandResponse.BadParameters<Parameters>(metricsError, p => p.MetricsLabels);
            }
            if (!TryGetSignalConfig(parameters.TracesLabels, out var tracesConfig, out var tracesError))
            {
                return CommandResponse.BadParameters<Parameters>(tracesError, p => p.TracesLabels);
            }

            config = new EgressRouteConfigCommand
            {
                Otel = new OtelEgressRouteConfigCommand
                {
                    ApplyResourceLabels = new ApplyResourceLabelsConfig
                    {
                        Logs = logConfig,
                        Metrics = metricsConfig,
                        Traces = tracesConfig
                    }
                }
            };
        }

        // Partitioning is sent only when PartitionCount has a value. For example, a count of 4
        // becomes PartitionCount = 4, and no count leaves Partitioning null.
        var command = new EgressRouteCommand
        {
            Partitioning = parameters.PartitionCount is { } partitionCount ? new EgressRoutePartitioningCommand { PartitionCount = partitionCount } : null,
            Properties = new EgressRoutePropertiesCommand
            {
                EgressSinkName = parameters.EgressSinkName,
                Input = parameters.Input,
                IsEnabled = parameters.IsEnabled,
                Filter = ParametersMapping.MapToRouteFilter(parameters.Filter, parameters.WithoutFilter),
                Config = config
            },
        };

        // The same call serves both creating and updating the route, and the status code of the
        // response tells which one happened.
        var createOrUpdateResponse = await serviceClientForWorkspace.CreateOrUpdateEgressRouteAsync(parameters.StreamGroupName, parameters.StreamName, parameters.EgressRouteName, command, cancellationToken);

        // 200 is logged as an update and 201 as a creation. Any other status logs nothing here,
        // and the output below is still built from the response value.
        if (createOrUpdateResponse.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation(
                "Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' updated successfully.",
                parameters.EgressRouteName,
                parameters.StreamName,
                parameters.StreamGroupName);
        }
        else if (createOrUpdateResponse.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation(
                "Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' created successfully.",
                parameters.EgressRouteName,
                parameters.StreamName,
                parameters.StreamGroupName);
        }

        // Version is removed only from the displayed output, not from the value that is returned.
        var output = OutputTransformer.For(createOrUpdateResponse.Value)
            .HideProperty(v => v.Version);


        return CommandResponse.Output(createOrUpdateResponse.Value, outputTransformer: output);
    }

    /// <summary>
    /// Parses "name:value" entries into a SignalConfig for one signal. A null array succeeds with a
    /// null result. Any malformed, duplicate, unknown or non-boolean entry fails with a message and
    /// a null result.
    /// </summary>
    static bool TryGetSignalConfig(string[]? labels, [NotNullWhen(true)] out SignalConfig? result, [NotNullWhen(false)] out string? error)
    {
        if (labels is null)
        {
            error = null;
            result = null;
            return true;
        }

        // A null value marks a label that has not been given yet. The ignore-case comparer lets
        // "DeviceId" and "deviceid" find the same key.
        Dictionary<string, bool?> mapping = new(StringComparer.OrdinalIgnoreCase)
        {
            ["deviceId"] = null,
            ["siteId"] = null,
            ["streamGroupName"] = null,
            ["streamName"] = null,
        };

        foreach (var label in labels)
        {
            // Only exactly two parts are accepted. "deviceId" gives one part and "deviceId:true:x"
            // gives three, so both are rejected.
            var parts = label.Split(':');
            if (parts.Length != 2)
            {
                error = $@"Label '{label}' is not in the correct format. It should be '<label-name>:<true|false>'.";
                result = null;
                return false;
            }


            // Trimming both parts lets " siteId : TRUE " parse as siteId set to true.
            var labelName = parts[0].Trim();
            var value = parts[1].Trim();
            // Label names are matched case-insensitively against the four known names. An unknown
            // name, such as the typo "devId:true", is an error.
            var isValueSpecified = mapping.TryGetValue(labelName, out var val);
            if(isValueSpecified)
            {
                // A value that is already set means an earlier entry named this label. Because
                // matching ignores case, "deviceId:true" followed by "DEVICEID:false" is rejected
                // as a duplicate.
                if (val.HasValue)
                {
                    error = $"Label '{labelName}' is specified multiple times.";
                    result = null;
                    return false;
                }

                if (value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    // Assigning through the ignore-case comparer updates the existing entry, so
                    // the key keeps its original spelling even when the user typed different
                    // casing.
                    mapping[labelName] = true;
                }
                else if (value.Equals("false", StringComparison.OrdinalIgnoreCase))
                {
                    mapping[labelName] = false;
                }
                else
                {
                    error = $"Label '{labelName}' value must be 'true' or 'false'. Found '{value}'.";
                    result = null;
                    return false;
                }
            }
            else
            {
                // The message lists the dictionary's own key spellings, so the user sees the
                // accepted names.
                error = $"Label '{labelName}' is not known. Known labels are: {string.Join(", ", mapping.Keys)}.";
                result = null;
                return false;
            }
        }

        // Labels that were never given stay null. For example, ["siteId:false"] yields SiteId =
        // false with the other three null.
        result = new SignalConfig
        {
            DeviceId = mapping["deviceId"],
            SiteId = mapping["siteId"],
            StreamGroupName = mapping["streamGroupName"],
            StreamName = mapping["streamName"],
        };
        error = null;
        return true;
    }

    /// <summary>
    /// Each label option is a string array, so one option can be given several times to set several
    /// labels for the same signal.
    /// </summary>
    [CommandParameters]
    public class Parameters : EgressRouteParametersBase, IValidatableParameters<Parameters>
    {
        [Option(Description = "Labels to add to logs. See details in the command description.")]
        public string[]? LogLabels { get; init; }

        [Option(Description = "Labels to add to metrics. See details in the command description.")]
        public string[]? MetricsLabels { get; init; }

        [Option(Description = "Labels to add to traces. See details in the command description.")]
        public string[]? TracesLabels { get; init; }

        /// <summary>
        /// Runs the partition-count check shared with other egress-route parameters, then checks
        /// Filter against WithoutFilter through ValueXorFlag.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            this.ValidatePartitionCount(validator);
            validator.ValueXorFlag(p => p.Filter, p => p.WithoutFilter);
        }
    }
}
