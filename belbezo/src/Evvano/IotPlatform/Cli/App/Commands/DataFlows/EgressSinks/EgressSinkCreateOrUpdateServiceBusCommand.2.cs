using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureServiceBus;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// Registered as "service-bus" (alias "sb"). It supports two mutually exclusive authentication
/// modes, a connection string (shared access key) or Microsoft Entra ID (endpoint plus entity
/// name).
/// </summary>
[Desc("Create/Update Azure Service Bus Egress Sink")]
[Name("service-bus", Alias = "sb")]
public class EgressSinkCreateOrUpdateServiceBusCommand : IAsyncHandlingCommand<EgressSinkCreateOrUpdateServiceBusCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<EgressSinkCreateOrUpdateServiceBusCommand> _logger;

    public EgressSinkCreateOrUpdateServiceBusCommand(
        IServiceClientFactory serviceClientFactory, 
        ContextService contextService, 
        ILogger<EgressSinkCreateOrUpdateServiceBusCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// The option checks run after the client is created, so a bad option combination is only
    /// reported once the context is valid.
    /// </summary>
    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // When none of the three options is given, config stays null and only the enabled flag is
        // sent, as with the PostgreSQL command.
        EgressSinkConfigCommand? config = null;
        if (parameters.ConnectionString != null)
        {
            // Mixing modes is rejected here instead of letting one option win silently; for
            // example, "-c X --endpoint Y" fails.
            if (parameters.Endpoint != null || parameters.EntityName != null)
            {
                return CommandResponse.BadParameters<Parameters>("If 'connection-string' is provided, 'endpoint' and 'entity-name' must not be specified.");
            }

            config = new EgressSinkConfigCommand()
            {
                AzureServiceBus = new AzureServiceBusEgressSinkConfigCommand()
                {
                    SharedAccessKey = new AzureServiceBusSharedAccessKeyConfigCommand()
                    {
                        ConnectionString = parameters.ConnectionString,
                    }
                }
            };
        }
        else if (parameters.Endpoint != null || parameters.EntityName != null)
        {
            // Entra ID mode needs both values; giving just one, such as "--endpoint" alone, is
            // rejected rather than sent half-filled.
            if (parameters.Endpoint == null || parameters.EntityName == null)
            {
                return CommandResponse.BadParameters<Parameters>("Both 'endpoint' and 'entity-name' must be provided if using Microsoft Entra ID authentication.");
            }

            config = new EgressSinkConfigCommand()
            {
                AzureServiceBus = new AzureServiceBusEgressSinkConfigCommand()
                {
                    MicrosoftEntraId = new AzureServiceBusMicrosoftEntraIdConfigCommand()
                    {
                        Endpoint = parameters.Endpoint,
                        EntityName = parameters.EntityName,
                    }
                },
            };
        }
        // Fixed to V1 like the other sink types; the output hides it.
        var protocolVersion = EgressSinkProtocolVersion.V1;
        var command = new EgressSinkCommand()
        {
            Properties = new EgressSinkPropertiesCommand()
            {
                IsEnabled = parameters.IsEnabled,
                Config = config,
                ProtocolVersion = protocolVersion,
            }
        };

        var response = await client.CreateOrUpdateEgressSinkAsync(parameters.Name, command, cancellationToken);
        // OK means updated and Created means created; other statuses are printed without a log
        // line.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Sink '{Name}' updated.", parameters.Name);
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Sink '{Name}' created.", parameters.Name);
        }

        var outputTransformer = OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version)
            .HideProperty(v => v.IngressVersion)
            .HideProperty(v => v.Properties.ProtocolVersion);

        return CommandResponse.Output(response.Value, transformer: outputTransformer);
    }

    [CommandParameters]
    public class Parameters : EgressSinkParametersBase
    {
        /// <summary>
        /// Setting this option selects shared access key mode.
        /// </summary>
        [Option("connection-string", Alias = "-c", Description = "[Config] Connection string to Service Bus. Do not provide if you use Microsoft Entra ID authentication (endpoint and entity-name arguments).")]
        public string? ConnectionString { get; init; }

        /// <summary>
        /// Together with "entity-name", this selects Entra ID mode; the two must be set together.
        /// </summary>
        [Option("endpoint", Description = "[Config] Service Bus endpoint. Required if you use Microsoft Entra ID authentication. Example: sb://<namespace>.servicebus.windows.net/. The platform service principal must be assigned Azure Service Bus Data Sender role.")]
        public string? Endpoint { get; init; }

        [Option("entity-name", Description = "[Config] Name of the Entity. Required if you use Microsoft Entra ID authentication.")]
        public string? EntityName { get; init; }
    }
}
