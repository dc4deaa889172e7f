/*
 * Creates or updates an Azure Event Hub egress route on a stream from the command line.
 * HandleAsync first resolves the target context from the instance label and workspace, then builds
 * an ingress management client for that context. It maps the parsed parameters into one
 * EgressRouteCommand and sends it in a single create-or-update call. The response status decides
 * which success message is logged, and the returned route is printed with its Version property
 * hidden. The nested Parameters class adds Event Hub options to the shared egress route options
 * and checks them in Validate.
 */
using System;
using System.CommandLine;
using System.CommandLine.Parsing;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Partitioning;
using Evvano.IotPlatform.IngressManagement.Sdk;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Output;
using Zenbedex.System.CommandLine.Commands.Parameters;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("event-hub", Alias = "eh")]
[Desc("Create/Update Azure Event Hub Egress Route")]
public class StreamEgressRouteCreateOrUpdateEventHubCommand : IAsyncHandlingCommand<StreamEgressRouteCreateOrUpdateEventHubCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamEgressRouteCreateOrUpdateEventHubCommand> _logger;

    /// <summary>
    /// Each dependency is checked for null here, so a missing argument throws ArgumentNullException
    /// at construction instead of failing later inside HandleAsync.
    /// </summary>
    public StreamEgressRouteCreateOrUpdateEventHubCommand(IServiceClientFactory serviceClientFactory, ContextService contextService, ILogger<StreamEgressRouteCreateOrUpdateEventHubCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // If the context cannot be resolved, the method returns a bad-parameters response carrying
        // the error, before any client is created or request is sent.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var workspaceClient = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // Partitioning is only attached when a partition count was given; with no count the
        // request carries null partitioning.
        var partitionCount = parameters.PartitionCount;
        // The partition key pattern has three outcomes. The without flag wins first and yields
        // Disabled. Otherwise a given pattern such as '{deviceId}' yields Enabled with that text.
        // With neither option the value stays null. DisablePayloadEmbedding is passed through as
        // given, so it is null when the option is omitted.
        var egressRouteCommand = new EgressRouteCommand
        {
            Partitioning = partitionCount is not null
                ? new EgressRoutePartitioningCommand { PartitionCount = partitionCount }
                : null,
            Properties = new EgressRoutePropertiesCommand
            {
                EgressSinkName = parameters.EgressSinkName,
                Input = parameters.Input,
                IsEnabled = parameters.IsEnabled,
                Filter = ParametersMapping.MapToRouteFilter(parameters.Filter, parameters.WithoutFilter),
                Config = new EgressRouteConfigCommand
                {
                    AzureEventHub = new AzureEventHubEgressRouteConfigCommand
                    {
                        DisablePayloadEmbedding = parameters.DisablePayloadEmbedding,
                        PartitionKeyPattern = parameters.WithoutPartitionKeyPattern is true
                            ? PartitionKeyPatternConfig.Disabled
                            : parameters.PartitionKeyPattern != null 
                                ? PartitionKeyPatternConfig.Enabled(parameters.PartitionKeyPattern)
                                : null
                    }
                }
            }
        };

        // The route is addressed by stream group, stream and route name, and the same call serves
        // both creation and update.
        var response = await workspaceClient.CreateOrUpdateEgressRouteAsync(parameters.StreamGroupName, parameters.StreamName, parameters.EgressRouteName, egressRouteCommand, cancellationToken);

        // OK is logged as an update and Created as a creation. Any other status logs nothing, but
        // the response value is still output below.
        if (response.StatusCode == System.Net.HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' updated successfully.", parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }
        else if (response.StatusCode == System.Net.HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Route '{EgressRouteName}' for Stream '{StreamName}' in Stream Group '{StreamGroupName}' created successfully.", parameters.EgressRouteName, parameters.StreamName, parameters.StreamGroupName);
        }

        // The transformer drops Version from what is printed; the rest of the returned route is
        // shown as received.
        var transformer = OutputTransformer.For(response.Value).HideProperty(v => v.Version);

        return CommandResponse.Output(response.Value, null, null, transformer);
    }


    [CommandParameters]
    public class Parameters : EgressRouteParametersBase, IValidatableParameters<Parameters>
    {
        /// <summary>
        /// Nullable so that leaving the flag out can be told apart from setting it to false.
        /// </summary>
        [Option(name: "disable-payload-embedding", Alias = "-x", Description = "If set, the payload of messages routed to the Event Hub will never be embedded, even if it would fit. Instead, the payload will be always sent in the a form of a link to a blob within stream storage. Thanks to that, the volume of data sent through the Event Hub can be significantly reduced.")]
        public bool? DisablePayloadEmbedding { get; init; }

        [Option(name: "with-partition-key-pattern", Alias = "-p", Description = "Custom partition key pattern. You can customize the partition key that will be used for each notification sent to the Event Hub egress. It's an interpolated string. Example: '{WorkspaceId}_{streamGroupName}_{deviceId}'.")]
        public string? PartitionKeyPattern { get; init; }

        /// <summary>
        /// Paired with PartitionKeyPattern; when this flag is true, HandleAsync ignores any pattern
        /// text and sends Disabled.
        /// </summary>
        [Option(name: "without-partition-key-pattern", Alias = "without-p", Description = "Do not use custom partition key pattern.")]
        public bool? WithoutPartitionKeyPattern { get; init; }

        
        /// <summary>
        /// The partition count goes through the shared extension check. Each value option is then
        /// paired with its matching without flag through ValueXorFlag: the partition key pattern
        /// with its flag, and the filter with WithoutFilter.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            this.ValidatePartitionCount(validator);
            validator.ValueXorFlag(
                p => p.PartitionKeyPattern,
                p => p.WithoutPartitionKeyPattern);

            validator.ValueXorFlag(
                p => p.Filter,
                p => p.WithoutFilter);
        }     
    }
}
