using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// Registered as "platform-stream" (alias "ps"); parameters are only the shared base set, since
/// this sink type carries no settings of its own.
/// </summary>
[Name("platform-stream", Alias = "ps")]
[Desc("Update Platform Stream Egress Sink")]
public class EgressSinkCreateOrUpdatePlatformStreamCommand : IAsyncHandlingCommand<EgressSinkParametersBase>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<EgressSinkCreateOrUpdatePlatformStreamCommand> _logger;

    public EgressSinkCreateOrUpdatePlatformStreamCommand(
        IServiceClientFactory serviceClientFactory, 
        ContextService contextService, 
        ILogger<EgressSinkCreateOrUpdatePlatformStreamCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Always sends a config with an empty platform stream section, so running this against an
    /// existing sink of another type sends a platform stream config in place of the old one.
    /// </summary>
    public async Task<CommandResponse> HandleAsync(EgressSinkParametersBase parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<EgressSinkParametersBase>(contextResult.Error);
        }

        // The client is built only after the context resolves; a failed lookup returns bad
        // parameters before any service call is made.
        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);
        var command = new EgressSinkCommand()
        {
            Properties = new EgressSinkPropertiesCommand()
            {
                IsEnabled = parameters.IsEnabled,
                ProtocolVersion = EgressSinkProtocolVersion.V1,
                Config = new EgressSinkConfigCommand()
                {
                    PlatformStream = new StreamEgressSinkConfig()
                }
            }
        };
        var response = await client.CreateOrUpdateEgressSinkAsync(parameters.Name, command, cancellationToken);
        // A 200 response means an existing sink was updated, and a 201 means a new one was
        // created.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Egress Sink '{Name}' updated.", parameters.Name);
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Egress Sink '{Name}' created.", parameters.Name);
        }

        // Version, ingress version and protocol version are hidden because the command sets the
        // protocol version itself and the user never supplies the others.
        var outputTransformer = OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version)
            .HideProperty(v => v.IngressVersion)
            .HideProperty(v => v.Properties.ProtocolVersion);

        return CommandResponse.Output(response.Value, transformer: outputTransformer);
    }
}
