using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Sql;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// Registered as "postgre" (alias "pg") and reached through the "sql" command group.
/// </summary>
[Desc("Create/Update PostgreSQL Egress Sink")]
[Name("postgre", Alias = "pg")]
public class EgressSinkCreateOrUpdatePostgreSqlCommand : IAsyncHandlingCommand<EgressSinkCreateOrUpdatePostgreSqlCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<EgressSinkCreateOrUpdatePostgreSqlCommand> _logger;

    public EgressSinkCreateOrUpdatePostgreSqlCommand(
        IServiceClientFactory serviceClientFactory, 
        ContextService contextService, 
        ILogger<EgressSinkCreateOrUpdatePostgreSqlCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Creates the sink or updates it by name; the service decides which, and the status code tells
    /// them apart.
    /// </summary>
    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);
        // Config stays null when no connection string is given, so an update can change only the
        // enabled flag without resending credentials.
        EgressSinkConfigCommand? config = null;
        if (parameters.ConnectionString != null)
        {
            config = new EgressSinkConfigCommand()
            {
                Sql = new SqlEgressSinkConfigCommand()
                {
                    PostgreSql = new SqlEgressSinkConfigCommand.PostgreSqlConfig()
                    {
                        ConnectionString = parameters.ConnectionString
                    }
                }
            };
        }
        // The protocol version is fixed to V1 rather than taken from the user; changing it changes
        // what every PostgreSQL sink sends.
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
        // OK means an existing sink was updated and Created means a new one was made; any other
        // status is not logged but is still printed.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Sink '{Name}' updated.", parameters.Name);
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Sink '{Name}' created.", parameters.Name);
        }

        // The response echoes the stored sink; the hidden fields are internal versions the user
        // never sets.
        var outputTransformer = OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version)
            .HideProperty(v => v.IngressVersion)
            .HideProperty(v => v.Properties.ProtocolVersion);

        return CommandResponse.Output(response.Value, transformer: outputTransformer);
    }

    [CommandParameters]
    public class Parameters : EgressSinkParametersBase
    {
        [Option("connection-string", Alias = "-c", Description = "[Config] Connection string to PostgreSQL")]
        public string? ConnectionString { get; init; }
    }
}
