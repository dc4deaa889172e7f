/*
 * Implements the "regenerate" subcommand for the provisioning token with the given ID. It resolves
 * the instance and workspace context, creates a device-provisioning client for it, asks the
 * service to regenerate the token, and prints the response value unchanged.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Name("regenerate")]
[Desc("Regenerate Provisioning Token")]
public class ProvisioningTokenRegenerateCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<ProvisioningTokenRegenerateCommand.Parameters>, IHandlingCommandBase
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // If the context cannot be resolved, a parameter error is returned and the token is left
        // as it was.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var serviceClient = await _serviceClientFactory.CreateDeviceProvisioningAsync(contextResult.Value, cancellationToken);

        var response = await serviceClient.RegenerateProvisioningTokenAsync(parameters.ProvisioningTokenId, cancellationToken);

        // The response value is output without checking the HTTP status, as in the get and list
        // commands.
        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Required, so the command cannot run without naming the token to regenerate.
        /// </summary>
        [Option("provisioning-token-id", Alias = "-t", Description = "Provisioning Token ID")]
        public required Guid ProvisioningTokenId { get; init; }
    }
}
