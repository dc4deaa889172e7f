using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// Deletes a sink by name within the resolved instance and workspace.
/// </summary>
[Desc("Delete Egress Sink")]
[Name("delete")]
public class EgressSinkDeleteCommand : IAsyncHandlingCommand<EgressSinkDeleteCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public EgressSinkDeleteCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    /// <summary>
    /// Any error from the delete call is not caught here, so the success message only prints after
    /// the call returns normally.
    /// </summary>
    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);
        // The response is not inspected; the message below assumes the delete succeeded.
        await client.DeleteEgressSinkAsync(parameters.Name, cancellationToken);

        return CommandResponse.Output($"Egress Sink '{parameters.Name}' deleted successfully.");
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Required, so the parser refuses to run the command without a name.
        /// </summary>
        [Option("name", Alias = "-n", Description = "Egress Sink name")]
        public required string Name { get; init; }
    }
}
