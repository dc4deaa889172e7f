/*
 * Creates or updates a SQL egress route on a stream and prints the resulting route. `HandleAsync`
 * first resolves the CLI context from the instance label and workspace, then gets an ingress
 * management client. It then builds the SQL egress mapping from inline JSON or from a JSON file.
 * With that it assembles the route request, including optional partitioning, the filter and the
 * enabled flag, and sends it. It logs whether the route was created or updated, then outputs the
 * returned route with its `Version` hidden.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Partitioning;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;
using System.Linq.Expressions;
using System.Net;
using System.Text.Json;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("sql"), Desc("Create/Update SQL Egress Route")]
public class StreamEgressRouteCreateOrUpdateSqlCommand : IAsyncHandlingCommand<StreamEgressRouteCreateOrUpdateSqlCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamEgressRouteCreateOrUpdateSqlCommand> _logger;

    public StreamEgressRouteCreateOrUpdateSqlCommand(
        IServiceClientFactory serviceClientFactory, 
        ContextService contextService, 
        ILogger<StreamEgressRouteCreateOrUpdateSqlCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // If the context cannot be resolved, the command returns its error as bad parameters
        // before any client is created or any JSON is read.
        var context = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!context.IsSuccess)
        {
            return CommandResponse.BadParameters(context.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(context.Value, cancellationToken);

        EgressRouteConfigCommand? egressConfigCommand = null;

        // Only `JsonException` from parsing is turned into a bad-parameters response; exceptions
        // from reading the config file are not caught here and propagate.
        try
        {
            egressConfigCommand = await ResolveEgressConfigCommandAsync(parameters, cancellationToken);
        }
        catch (JsonException e)
        {
            return CommandResponse.BadParameters($"Invalid JSON format in Egress Mapping config. Detail: '{e.Message}'");
        }

        // When `PartitionCount` is null, `Partitioning` is sent as null, while a value such as 4
        // becomes a partitioning command with `PartitionCount` 4. `Config` is null when neither
        // config source was given.
        var request = new EgressRouteCommand
        {
            Partitioning = parameters.PartitionCount is int partitionCount
                ? new EgressRoutePartitioningCommand { PartitionCount = partitionCount }
                : null,
            Properties = new()
            {
                EgressSinkName = parameters.EgressSinkName,
                Input = parameters.Input,
                Config = egressConfigCommand,
                IsEnabled = parameters.IsEnabled,
                Filter = ParametersMapping.MapToRouteFilter(parameters.Filter, parameters.WithoutFilter),
            },
        };

        var response = await client.CreateOrUpdateEgressRouteAsync(
            parameters.StreamGroupName,
            parameters.StreamName,
            parameters.EgressRouteName,
            request,
            cancellationToken);

        // 200 is logged as an update and 201 as a creation; any other status logs nothing, but
        // `response.Value` is still output.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' updated successfully.", parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' created successfully.", parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }

        // The output transformer hides the route's `Version` property, matching the get and list
        // commands.
        var outputModel = OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version);

        return CommandResponse.Output(response.Value, transformer: outputModel);
    }

    /// <summary>
    /// Returns null when neither `Config` nor `ConfigPath` is set. Otherwise it wraps the parsed
    /// root element as the SQL egress mapping. If both were set, the file would win, but `Validate`
    /// rejects that combination. Malformed JSON makes `JsonDocument.Parse` throw `JsonException`,
    /// which `HandleAsync` reports as bad parameters.
    /// </summary>
    private static async Task<EgressRouteConfigCommand?> ResolveEgressConfigCommandAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        if (parameters.Config is not null || parameters.ConfigPath is not null)
        {
            JsonDocument? configDoc = null;
            if (parameters.ConfigPath is not null)
            {
                var configText = await File.ReadAllTextAsync(parameters.ConfigPath.FullName, cancellationToken);
                configDoc = JsonDocument.Parse(configText);
            }
            else if (parameters.Config is not null)
            {
                configDoc = JsonDocument.Parse(parameters.Config);
            }

            return new EgressRouteConfigCommand
            {
                Sql = new SqlEgressRouteConfigCommand
                {
                    EgressMapping = configDoc!.RootElement
                }
            };
        }

        return null;
    }

    [CommandParameters]
    public class Parameters : EgressRouteParametersBase, IValidatableParameters<Parameters>
    {
        [Option("config", Alias = "-c", Description = "Egress Mapping in JSON format. (Egress mapping maps incoming messages from devices to SQL relations/rows.)")]
        public string? Config { get; init; }

        [Option("config-path", Alias = "--cp", Description = "File path to Egress Mapping in a JSON document file. (Egress mapping maps incoming messages from devices to SQL relations/rows.)")]
        public FileInfo? ConfigPath { get; init; }

        /// <summary>
        /// Checks the partition count through the base class, then rejects giving both `Config` and
        /// `ConfigPath`. Finally it requires that exactly one, or at most one, of `Filter` and
        /// `WithoutFilter` is used, as defined by `ValueXorFlag`.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            ValidatePartitionCount(validator);

            if (Config is not null && ConfigPath is not null)
            {
                // `OnlyOne` is reached only when both config sources are present, so giving
                // neither one is allowed and yields a route request with no config.
                validator.OnlyOne("Only one value can be specified for a configuration parameter.", p => p.Config, p => p.ConfigPath);
            }

            validator.ValueXorFlag(p => p.Filter, p => p.WithoutFilter);
        }
    }
}
