using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// Shows one sink by name, using the same hidden fields as the create/update commands so their
/// outputs match.
/// </summary>
[Desc("Get Egress Sink")]
[Name("get")]
public class EgressSinkGetCommand : IAsyncHandlingCommand<EgressSinkGetCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public EgressSinkGetCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    /// <summary>
    /// Resolves the instance and workspace context first; if that fails, the result is reported as
    /// bad parameters and no request is sent.
    /// </summary>
    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);
        // The status code is not checked; whatever value the call returns is passed straight to
        // the output.
        var response = await client.GetEgressSinkAsync(parameters.Name, cancellationToken);

        // Version, ingress version and protocol version are internal to the service and hidden
        // from the printed sink.
        var outputTransformer = OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version)
            .HideProperty(v => v.IngressVersion)
            .HideProperty(v => v.Properties.ProtocolVersion);

        return CommandResponse.Output(response.Value, transformer: outputTransformer);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Required; the sink is looked up only by this name inside the resolved workspace.
        /// </summary>
        [Option("name", Alias = "-n", Description = "Egress Sink name.")]
        public required string Name { get; init; }
    }
}
