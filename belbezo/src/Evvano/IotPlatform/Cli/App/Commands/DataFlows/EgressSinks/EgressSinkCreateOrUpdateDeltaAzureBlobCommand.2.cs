/*
 * Creates or updates a Delta egress sink that writes to an Azure Blob Storage container, as the
 * azure-blob command in the delta subgroup. HandleAsync first resolves the instance and workspace
 * context from the parameters and returns a bad-parameters response if that fails. Otherwise it
 * builds an ingress-management client for that context. It then wraps the connection string and
 * container name in a Delta config, sends it with protocol version V2 under the sink name, logs
 * whether the sink was created or updated, and prints the returned sink with its version fields
 * hidden.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("azure-blob")]
[Desc("Create/Update Delta Egress Sink in Azure Blob Storage")]
public class EgressSinkCreateOrUpdateDeltaAzureBlobCommand : IAsyncHandlingCommand<EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<EgressSinkCreateOrUpdateDeltaAzureBlobCommand> _logger;

    public EgressSinkCreateOrUpdateDeltaAzureBlobCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService,
        ILogger<EgressSinkCreateOrUpdateDeltaAzureBlobCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // InstanceLabel, Workspace and Name come from EgressSinkParametersBase. Resolution must
        // succeed before a client can be created, because the client is built from context.Value.
        var context = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);

        if (!context.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(context.Error!);
        }

        var serviceClient = await _serviceClientFactory.CreateIngressManagementAsync(context.Value!, cancellationToken);

        // Both config values are required options, so this command always sends a full config.
        // Unlike the event-hub and otel commands, it has no path that sends a null Config.
        var config = new EgressSinkConfigCommand()
        {
            Delta = new DeltaEgressSinkConfigCommand()
            {
                AzureBlobStorage = new DeltaEgressSinkConfigCommand.AzureBlobStorageConfig()
                {
                    ConnectionString = parameters.ConnectionString,
                    ContainerName = parameters.ContainerName,
                }
            }
        };

        var command = new EgressSinkCommand()
        {
            Properties = new EgressSinkPropertiesCommand()
            {
                IsEnabled = parameters.IsEnabled,
                Config = config,
                ProtocolVersion = EgressSinkProtocolVersion.V2
            }
        };

        var result = await serviceClient.CreateOrUpdateEgressSinkAsync(
            parameters.Name,
            command,
            cancellationToken);

        // One call covers both cases: 200 OK means an existing sink was replaced and 201 Created
        // means a new one was made. Any other status logs nothing but still goes on to the output
        // step.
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
        [Option("connection-string", Alias = "s", Description = "[Config] Connection string for the target Azure Storage account.")]
        public required string ConnectionString { get; init; }

        [Option("container-name", Alias = "c", Description = "[Config] Name of the target blob container.")]
        public required string ContainerName { get; init; }
    }
}
