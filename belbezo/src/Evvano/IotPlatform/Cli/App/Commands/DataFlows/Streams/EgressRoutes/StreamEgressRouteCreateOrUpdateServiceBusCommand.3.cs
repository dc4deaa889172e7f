/*
 * Creates or updates a stream egress route whose sink is Azure Service Bus. HandleAsync resolves a
 * context from the instance label and workspace, returning a bad-parameters response if that
 * fails. Otherwise it creates an ingress management client for that context and maps the
 * parameters into an EgressRouteCommand. That command always carries an Azure Service Bus config
 * section. It is sent for the named stream group, stream and route; the handler logs whether the
 * route was updated or created and prints the returned route.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;
using Evvano.ServiceSdk;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("service-bus", Alias = "sb")]
[Desc("Create/Update Azure Service Bus Egress Route")]
public class StreamEgressRouteCreateOrUpdateServiceBusCommand :
    IAsyncHandlingCommand<StreamEgressRouteCreateOrUpdateServiceBusCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamEgressRouteCreateOrUpdateServiceBusCommand> _logger;

    /// <summary>
    /// Each dependency is required; a null argument throws ArgumentNullException at construction
    /// instead of failing later inside HandleAsync.
    /// </summary>
    public StreamEgressRouteCreateOrUpdateServiceBusCommand(IServiceClientFactory serviceClientFactory, ContextService contextService, ILogger<StreamEgressRouteCreateOrUpdateServiceBusCommand> logger)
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

        // Partitioning is sent only when a count was given, so a PartitionCount of 4 becomes
        // Partitioning { PartitionCount = 4 }. Unlike the partitioning, the AzureServiceBus config
        // is built every time, and DisablePayloadEmbedding passes through as null, true or false.
        var command = new EgressRouteCommand
        {
            Partitioning = parameters.PartitionCount is { } partitionCount ? new() { PartitionCount = partitionCount } : null,
            Properties = new()
            {
                EgressSinkName = parameters.EgressSinkName,
                Input = parameters.Input,
                IsEnabled = parameters.IsEnabled,
                Filter = ParametersMapping.MapToRouteFilter(parameters.Filter, parameters.WithoutFilter),
                Config = new()
                {
                    AzureServiceBus = new AzureServiceBusEgressRouteConfigCommand
                    {
                        DisablePayloadEmbedding = parameters.DisablePayloadEmbedding
                    }
                }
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
        /// <summary>
        /// Nullable, so leaving the option out sends null in the config rather than false.
        /// </summary>
        [Option("disable-payload-embedding", Alias = "-x", Description = "If set, the payload of messages routed to the Service Bus will never be embedded, even if it would fit. Instead, the payload will be always sent in the a form of a link to a blob within stream storage. Thanks to that, the volume of data sent through the Service Bus can be significantly reduced.")]
        public bool? DisablePayloadEmbedding { get; init; }

        /// <summary>
        /// Besides the shared partition count check, the Filter value and the WithoutFilter flag
        /// are checked against each other before MapToRouteFilter combines them.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            this.ValidatePartitionCount(validator);
            validator.ValueXorFlag(p => p.Filter, p => p.WithoutFilter); 
        }
    }
}
