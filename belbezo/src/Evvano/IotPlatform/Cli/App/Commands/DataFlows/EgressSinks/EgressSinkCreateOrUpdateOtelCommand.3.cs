/*
 * Creates or updates an OpenTelemetry egress sink as the open-telemetry (otel) command.
 * HandleAsync resolves the context and builds an ingress-management client. It then assembles an
 * optional config from an OTLP endpoint and optional basic-auth credentials, leaving out any part
 * whose options were not given. Unlike the Event Hub and Delta commands, it sets no protocol
 * version and checks no combination of options. It then sends the command, logs the outcome and
 * prints the sink with its version fields hidden.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("open-telemetry", Alias = "otel")]
[Desc("Create/Update OpenTelemetry Egress Sink")]
public class EgressSinkCreateOrUpdateOtelCommand : IAsyncHandlingCommand<EgressSinkCreateOrUpdateOtelCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<EgressSinkCreateOrUpdateOtelCommand> _logger;

    public EgressSinkCreateOrUpdateOtelCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService,
        ILogger<EgressSinkCreateOrUpdateOtelCommand> logger)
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

        EgressSinkConfigCommand? config = null;
        // Built only when a credential option is present, then nested into the config below.
        OtelEgressSinkConfigCommand.BasicAuthConfig? basicAuth = null;

        // Either credential alone creates the block. For example, giving only basic-auth-username
        // yields a BasicAuth with a null Password, which is passed on as is.
        if (parameters.BasicAuthUsername is not null || parameters.BasicAuthPassword is not null)
        {
            basicAuth = new OtelEgressSinkConfigCommand.BasicAuthConfig()
            {
                Username = parameters.BasicAuthUsername,
                Password = parameters.BasicAuthPassword,
            };
        }

        // The config is created when either the endpoint or basic auth is present, so credentials
        // without an endpoint still produce an Otel config whose Endpoint is null. With neither,
        // Config stays null.
        if (parameters.Endpoint is not null || basicAuth is not null)
        {
            config = new EgressSinkConfigCommand()
            {
                Otel = new OtelEgressSinkConfigCommand()
                {
                    Endpoint = parameters.Endpoint,
                    BasicAuth = basicAuth
                }
            };
        }

        // ProtocolVersion is not assigned here, so the property keeps whatever default
        // EgressSinkPropertiesCommand gives it.
        var command = new EgressSinkCommand()
        {
            Properties = new EgressSinkPropertiesCommand()
            {
                IsEnabled = parameters.IsEnabled,
                Config = config
            }
        };

        var result = await serviceClient.CreateOrUpdateEgressSinkAsync(
            parameters.Name,
            command,
            cancellationToken);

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
        /// Parsed as a Uri by the command-line layer. The https-only rule in the description is not
        /// checked in this class.
        /// </summary>
        [Option("endpoint", Description = "Target OTLP endpoint. Can include port. Only 'https:' scheme is supported.")]
        public Uri? Endpoint { get; init; }

        [Option("basic-auth-username", Description = "Basic auth username for the target OTLP endpoint.")]
        public string? BasicAuthUsername { get; init; }

        [Option("basic-auth-password", Description = "Basic auth password for the target OTLP endpoint.")]
        public string? BasicAuthPassword { get; init; }
    }
}
