/*
 * Prints the secrets returned for one stream group, which the command description ties to the
 * storage account connection string. HandleAsync resolves the instance and workspace context and
 * returns a parameter error if that fails. Otherwise it creates the ingress management client and
 * asks it for the group's secrets.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Name("get-secret"), Desc("Get Stream Group connection string to the storage account")]
public class StreamGroupGetSecretCommand : IAsyncHandlingCommand<StreamGroupGetSecretCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public StreamGroupGetSecretCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        ContextResult<CommandContextWithWorkspace> contextResult = await _contextService.ResolveContextAsync(
            parameters.InstanceLabel,
            parameters.Workspace,
            cancellationToken);

        // The context must resolve first because the client is built from it; otherwise the
        // resolver's error is returned unchanged.
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        IngressManagementClientForWorkspace client =
            await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // The returned value is printed with no transformer, so every property the service sends
        // appears in the output, the secret values included.
        var response = await client.GetStreamGroupsSecretsAsync(parameters.StreamGroupName, cancellationToken);
        return CommandResponse.Output(response.Value);
    }

    [Zenbedex.System.CommandLine.Commands.Parameters.CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Argument("name", "Stream Group name")]
        public required string StreamGroupName { get; init; }
    }
}
