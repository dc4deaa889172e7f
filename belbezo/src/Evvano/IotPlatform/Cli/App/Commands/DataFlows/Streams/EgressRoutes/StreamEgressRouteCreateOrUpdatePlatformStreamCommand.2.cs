/*
 * Creates or updates a stream egress route whose sink forwards to another platform stream.
 * HandleAsync resolves a context from the instance label and workspace, returning a bad-parameters
 * response if that fails. Otherwise it creates an ingress management client for that context and
 * maps the parameters into an EgressRouteCommand. It sends the command for the named stream group,
 * stream and route, logs whether the route was updated or created, and prints the returned route.
 * Parameters.Validate requires the target stream group and target stream to be given together or
 * not at all.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;
using Evvano.ServiceSdk;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("platform-stream", Alias = "ps")]
[Desc("Create/Update Platform Stream Egress Route. The only egress sink valid is 'platform-stream' and the input must be 'Raw'.")]
public class StreamEgressRouteCreateOrUpdatePlatformStreamCommand :
    IAsyncHandlingCommand<StreamEgressRouteCreateOrUpdatePlatformStreamCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamEgressRouteCreateOrUpdatePlatformStreamCommand> _logger;

    /// <summary>
    /// Each dependency is required; a null argument throws ArgumentNullException at construction
    /// instead of failing later inside HandleAsync.
    /// </summary>
    public StreamEgressRouteCreateOrUpdatePlatformStreamCommand(IServiceClientFactory serviceClientFactory, ContextService contextService, ILogger<StreamEgressRouteCreateOrUpdatePlatformStreamCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var context = await _contextService.ResolveContextAsync(
            parameters.InstanceLabel,
            parameters.Workspace,
            cancellationToken);

        // A failed resolution ends the command here, before any client is created or request sent,
        // and reports the resolver's error as a parameter problem.
        if (!context.IsSuccess)
        {
            return CommandResponse.BadParameters(context.Error);
        }

        var iotRealmClient = await _serviceClientFactory.CreateIngressManagementAsync(context.Value, cancellationToken);

        // Config stays null unless both targets are set. With the AllOrNone rule in Validate, null
        // here means neither target was given, so the request carries no platform-stream config at
        // all.
        EgressRouteConfigCommand? routeConfig = null;
        if (parameters.TargetStreamGroup is not null && parameters.TargetStream is not null)
        {
            routeConfig = new EgressRouteConfigCommand
            {
                PlatformStream = new StreamEgressRouteConfigCommand
                {
                    TargetStreamGroup = parameters.TargetStreamGroup,
                    TargetStream = parameters.TargetStream
                }
            };
        }

        // Partitioning is sent only when a count was given: a PartitionCount of 4 becomes
        // Partitioning { PartitionCount = 4 }, while an omitted count leaves Partitioning null.
        var command = new EgressRouteCommand
        {
            Partitioning = parameters.PartitionCount is { } partitionCount ? new() { PartitionCount = partitionCount } : null,
            Properties = new()
            {
                EgressSinkName = parameters.EgressSinkName,
                Input = parameters.Input,
                IsEnabled = parameters.IsEnabled,
                Filter = ParametersMapping.MapToRouteFilter(parameters.Filter, parameters.WithoutFilter),
                Config = routeConfig
            }
        };

        // One call covers both cases; the stream group, stream and route names pick the route, and
        // the status code tells whether it was created or updated.
        var response = await iotRealmClient.CreateOrUpdateEgressRouteAsync(
            parameters.StreamGroupName,
            parameters.StreamName,
            parameters.EgressRouteName,
            command,
            cancellationToken);

        // Only 200 and 201 are logged, as updated and created respectively; any other status logs
        // nothing here and still reaches the output below.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' updated successfully.",
                parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' created successfully.",
                    parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }

        // The returned route is printed with its Version property hidden.
        return CommandResponse.Output(
            response.Value, 
            outputTransformer: OutputTransformer
                .For(response.Value)
                .HideProperty(v => v.Version));
    }

    [CommandParameters]
    public class Parameters : EgressRouteParametersBase, IValidatableParameters<Parameters>
    {
        [Option("target-stream-group", Alias = "tsg", Description = "The target stream group for the egress route.")]
        public string? TargetStreamGroup { get; init; }

        [Option("target-stream", Alias = "ts", Description = "The target stream for the egress route.")]
        public string? TargetStream { get; init; }

        /// <summary>
        /// Combines the shared partition count check with a rule that the two target options come
        /// as a pair, which HandleAsync relies on when building the config.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            this.ValidatePartitionCount(validator);
            validator.AllOrNone("Specifies both stream group and stream or none.",
                p => p.TargetStreamGroup, p => p.TargetStream);
        }
    }
}
