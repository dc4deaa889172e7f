/*
 * Creates or updates a Delta egress route on a stream in a stream group. It first resolves a
 * context from the instance label and workspace, then uses that context to build an
 * ingress-management client. It maps the command-line options into an EgressRouteCommand whose
 * config holds only a Delta section. The Schema choice decides which one of three schema
 * sub-configs gets filled. Parameters.Validate rejects schema-specific options that don't match
 * the chosen schema. After the call, the HTTP status picks between an "updated" and a "created"
 * log line, and the route value returned by the service is printed.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Partitioning;
using System.Linq.Expressions;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("delta")]
[Desc("Create/Update Delta Egress Route")]
public class StreamEgressRouteCreateOrUpdateDeltaCommand : IAsyncHandlingCommand<StreamEgressRouteCreateOrUpdateDeltaCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamEgressRouteCreateOrUpdateDeltaCommand> _logger;

    /// <summary>
    /// Throws ArgumentNullException if any of the three dependencies is null, so HandleAsync can
    /// use the fields without null checks.
    /// </summary>
    public StreamEgressRouteCreateOrUpdateDeltaCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService,
        ILogger<StreamEgressRouteCreateOrUpdateDeltaCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// The base class EgressRouteParametersBase supplies the options this file reads but doesn't
    /// declare: instance label, workspace, stream group, stream, route name, sink, input, enabled
    /// flag, filter and partition count.
    /// </summary>
    [CommandParameters]
    public class Parameters : EgressRouteParametersBase, IValidatableParameters<Parameters>
    {
        [Option("directory-path", Alias = "-p", Description = "Path on the target storage where the Delta table will be stored.")]
        public string DirectoryPath { get; init; }


        /// <summary>
        /// When this option is omitted, HandleAsync leaves the request's Schema null and sends no
        /// schema config at all.
        /// </summary>
        [Option("schema", Description = "Schema of the target Delta Tables. The TextLines schema is used when not specified.")]
        public SchemaConfig? Schema { get; init; }


        [Option("schema-binary-content-type", Description = "Content type of the binary schema.")]
        public string SchemaBinaryContentType { get; init; }


        [Option("schema-otel-logs", Description = "Whether or not the OpenTelemetry Logs should be included. The option can be used with 'true' or 'false' argument.")]
        public bool? SchemaOtelLogs { get; init; }


        [Option("schema-otel-metrics", Description = "Whether or not the OpenTelemetry Metrics should be included. The option can be used with 'true' or 'false' argument.")]
        public bool? SchemaOtelMetrics { get; init; }


        [Option("schema-otel-traces", Description = "Whether or not the OpenTelemetry Traces should be included. The option can be used with 'true' or 'false' argument.")]
        public bool? SchemaOtelTraces { get; init; }

        /// <summary>
        /// A null Schema is neither Otel nor Binary, so with no schema chosen every OpenTelemetry
        /// flag and the binary content type are rejected. For example, "--schema TextLines
        /// --schema-otel-logs true" fails the first rule. Filter and WithoutFilter are checked as a
        /// pair through ValueXorFlag.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            ValidatePartitionCount(validator);

            if (Schema != Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig.Otel)
            {
                validator.None("OpenTelemetry schema can be configured only when schema option is set to 'Otel'.", p => p.SchemaOtelLogs, p => p.SchemaOtelMetrics, p => p.SchemaOtelTraces);
            }

            if (Schema != Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig.Binary)
            {
                validator.None("Binary schema can be configured only when schema option is set to 'Binary'.", p => p.SchemaBinaryContentType);
            }

            validator.ValueXorFlag(p => p.Filter, p => p.WithoutFilter);
        }
    }


    /// <summary>
    /// Each value picks exactly one of the Binary, TextLines or Otel sub-configs of
    /// DeltaEgressRouteConfigCommand.SchemaConfig.
    /// </summary>
    public enum SchemaConfig
    {
        Binary,
        TextLines,
        Otel
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // If context resolution fails, its error is returned as a bad-parameters response before
        // any service client is created.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // Stays null when no schema option was given, so the Delta config is sent without a
        // schema.
        DeltaEgressRouteConfigCommand.SchemaConfig schemaConfig = null;

        if (parameters.Schema.HasValue)
        {
            // Each arm sets one sub-config and sets the other two to null. The UseModuleId,
            // UseCommandFeedback and UseValidationResult flags are always sent as null from this
            // command. In the Otel arm, each signal's IsEnabled takes the nullable option as
            // given, so an omitted flag is sent as null rather than false.
            schemaConfig = parameters.Schema switch
            {
                Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig.Binary => new()
                {
                    Binary = new()
                    {
                        ContentType = parameters.SchemaBinaryContentType,
                        UseModuleId = null,
                        UseCommandFeedback = null,
                        UseValidationResult = null,
                    },
                    TextLines = null,
                    Otel = null,
                },
                Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig.TextLines => new()
                {
                    Binary = null,
                    TextLines = new()
                    {
                        UseModuleId = null,
                        UseCommandFeedback = null,
                        UseValidationResult = null,
                    },
                    Otel = null,
                },
                Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig.Otel => new()
                {
                    Otel = new()
                    {
                        Logs = new()
                        {
                            IsEnabled = parameters.SchemaOtelLogs,
                        },
                        Metrics = new()
                        {
                            IsEnabled = parameters.SchemaOtelMetrics
                        },
                        Traces = new()
                        {
                            IsEnabled = parameters.SchemaOtelTraces
                        },
                        UseModuleId = null,
                        UseValidationResult = null,
                    },
                    Binary = null,
                    TextLines = null,
                }
            };
        }

        // The int type pattern matches only when PartitionCount has a value. A count of 4 yields a
        // partitioning object with PartitionCount 4, while a missing count sends Partitioning as
        // null.
        var request = new EgressRouteCommand()
        {
            Partitioning = parameters.PartitionCount switch
            {
                int partitionCount => new EgressRoutePartitioningCommand { PartitionCount = partitionCount },
                _ => null
            },
            Properties = new()
            {
                EgressSinkName = parameters.EgressSinkName,
                Input = parameters.Input,
                IsEnabled = parameters.IsEnabled,
                Filter = ParametersMapping.MapToRouteFilter(parameters.Filter, parameters.WithoutFilter),
                Config = new EgressRouteConfigCommand()
                {
                    Delta = new DeltaEgressRouteConfigCommand()
                    {
                        DirectoryPath = parameters.DirectoryPath,
                        Schema = schemaConfig,
                    }
                }
            }
        };

        // The route is addressed by stream group, stream and route name, and the same call serves
        // both creation and update.
        var response = await client.CreateOrUpdateEgressRouteAsync(parameters.StreamGroupName, parameters.StreamName, parameters.EgressRouteName, request, cancellationToken);

        // A 200 status is logged as an update and a 201 as a creation. Any other status logs
        // nothing here, but the response value is still passed on to the output below.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' updated successfully.", parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' created successfully.", parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }

        // Version is hidden from the printed output; the other properties of the returned route
        // are shown.
        var outputTransformer = OutputTransformer.For(response.Value).HideProperty((v) => v.Version);

        return CommandResponse.Output(response.Value, outputTransformer: outputTransformer);
    }
}
