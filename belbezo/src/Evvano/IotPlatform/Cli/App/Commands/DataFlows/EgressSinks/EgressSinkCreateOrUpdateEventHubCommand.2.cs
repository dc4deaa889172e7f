/*
 * Creates or updates an Azure Event Hub egress sink as the event-hub (eh) command. After resolving
 * the context and building an ingress-management client, HandleAsync picks one of two mutually
 * exclusive authentication modes from the options. One is a shared access key given as a
 * connection string; the other is Microsoft Entra ID, given as an endpoint plus an Event Hub name.
 * Invalid combinations return a bad-parameters response before any request is sent. The command
 * goes out with protocol version V1, the create or update outcome is logged, and the returned sink
 * is printed with its version fields hidden.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("event-hub", Alias = "eh")]
[Desc("Create/Update Azure Event Hub Egress Sink")]
public class EgressSinkCreateOrUpdateEventHubCommand : IAsyncHandlingCommand<EgressSinkCreateOrUpdateEventHubCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<EgressSinkCreateOrUpdateEventHubCommand> _logger;

    public EgressSinkCreateOrUpdateEventHubCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService,
        ILogger<EgressSinkCreateOrUpdateEventHubCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var context = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);

        if (!context.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(context.Error!);
        }

        var serviceClient = await _serviceClientFactory.CreateIngressManagementAsync(context.Value!, cancellationToken);

        // Stays null when none of the three config options is given, so the request is then sent
        // with no Config at all rather than an empty one.
        EgressSinkConfigCommand? config = null;
        if (parameters.ConnectionString is not null)
        {
            // The connection string is checked first, so mixing it with either Entra ID option is
            // rejected. For example, -c plus endpoint fails here even when event-hub-name is
            // absent.
            if (parameters.Endpoint is not null || parameters.EventHubName is not null)
            {
                return CommandResponse.BadParameters<Parameters>("If 'connection-string' is provided, 'endpoint' and 'event-hub-name' must not be specified.");
            }

            config = new EgressSinkConfigCommand()
            {
                AzureEventHub = new AzureEventHubEgressSinkConfigCommand()
                {
                    SharedAccessKey = new AzureEventHubSharedAccessKeyConfigCommand()
                    {
                        ConnectionString = parameters.ConnectionString,
                    }
                }
            };
        }
        else if (parameters.Endpoint is not null || parameters.EventHubName is not null)
        {
            // Reached when at least one Entra ID option is set. Giving endpoint without
            // event-hub-name, or the reverse, is rejected because the Entra ID config needs both.
            if (parameters.Endpoint is null || parameters.EventHubName is null)
            {
                return CommandResponse.BadParameters<Parameters>("Both 'endpoint' and 'event-hub-name' must be provided if using Microsoft Entra ID authentication.");
            }

            config = new EgressSinkConfigCommand()
            {
                AzureEventHub = new AzureEventHubEgressSinkConfigCommand()
                {
                    MicrosoftEntraId = new AzureEventHubMicrosoftEntraIdConfigCommand()
                    {
                        Endpoint = parameters.Endpoint,
                        EventHubName = parameters.EventHubName,
                    }
                }
            };
        }

        // The version is V1 here and V2 in the Delta command. It travels with the request but is
        // hidden from the printed output.
        var command = new EgressSinkCommand()
        {
            Properties = new EgressSinkPropertiesCommand()
            {
                IsEnabled = parameters.IsEnabled,
                ProtocolVersion = EgressSinkProtocolVersion.V1,
                Config = config
            }
        };

        var result = await serviceClient.CreateOrUpdateEgressSinkAsync(
            parameters.Name,
            command,
            cancellationToken);

        // Only 200 and 201 produce a log line; other codes go straight to output.
        if (result.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Sink '{Name}' updated.", parameters.Name);
        }
        else if (result.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Sink '{Name}' created.", parameters.Name);
        }

        var outputTransformer = OutputTransformer
            .For(result.Value)
            .HideProperty(v => v.Version)
            .HideProperty(v => v.IngressVersion)
            .HideProperty(v => v.Properties.ProtocolVersion);

        return CommandResponse.Output(result.Value, transformer: outputTransformer);
    }

    [CommandParameters]
    public class Parameters : EgressSinkParametersBase
    {
        /// <summary>
        /// All three options are optional, so the mode is chosen by which ones are present. The
        /// checks in HandleAsync enforce the allowed combinations.
        /// </summary>
        [Option("connection-string", Alias = "-c", Description = "[Config] Connection string to Event Hub. Do not provide if you use Microsoft Entra ID authentication (endpoint and event-hub-name arguments).")]
        public string? ConnectionString { get; init; }

        [Option("endpoint", Description = "[Config] Event Hub endpoint. Required if you use Microsoft Entra ID authentication. Example: sb://<namespace>.servicebus.windows.net/. The platform service principal must be assigned Azure Event Hubs Data Sender role.")]
        public string? Endpoint { get; init; }

        [Option("event-hub-name", Description = "[Config] Name of the Event Hub. Required if you use Microsoft Entra ID authentication.")]
        public string? EventHubName { get; init; }
    }
}
