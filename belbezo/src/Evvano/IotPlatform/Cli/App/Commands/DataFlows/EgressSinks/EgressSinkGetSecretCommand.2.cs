/*
 * Resolves the target instance and workspace from the command parameters, builds an ingress
 * management client for that context, and prints the secret connection information returned for
 * the named egress sink. Context resolution must succeed before any client is created; if it
 * fails, the error is returned as bad parameters.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("get-secret")]
[Desc("Get Egress Sink secret connection information")]
public class EgressSinkGetSecretCommand(IServiceClientFactory serviceClientFactory, ContextService contextService) : IAsyncHandlingCommand<EgressSinkGetSecretCommand.Parameters>
{
    /// <summary>
    /// Both dependencies are checked when the command is constructed, so a null one fails at
    /// construction rather than partway through HandleAsync.
    /// </summary>
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters(contextResult.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        var result = await client.GetEgressSinkSecretsAsync(parameters.Name, cancellationToken: cancellationToken);

        // The result's Value is handed to the output as returned, with no projection like the one
        // the list command applies.
        return CommandResponse.Output(result.Value);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Required, and given as an option (--name or -n), unlike the positional name argument in
        /// EgressSinkParametersBase.
        /// </summary>
        [Option("name", Alias = "-n", Description = "Egress Sink name")]
        public required string Name { get; init; }
    }
}
