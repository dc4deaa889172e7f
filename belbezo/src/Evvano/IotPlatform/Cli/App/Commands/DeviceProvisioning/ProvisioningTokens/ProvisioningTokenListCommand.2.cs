/*
 * Implements the "list" subcommand for provisioning tokens, with an optional state filter. It
 * resolves the instance and workspace context, creates a device-provisioning client for it, and
 * prints the service's response value unchanged.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Name("list")]
[Desc("List Provisioning Tokens")]
public class ProvisioningTokenListCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<ProvisioningTokenListCommand.Parameters>, IHandlingCommandBase
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // A failed context resolution ends the command with a parameter error before any list
        // request is sent.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var serviceClient = await _serviceClientFactory.CreateDeviceProvisioningAsync(contextResult.Value, cancellationToken);

        // The nullable state is passed on as it is; when it is null, the request carries no state
        // filter.
        var response = await serviceClient.ListProvisioningTokensAsync(parameters.State, cancellationToken);

        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Optional: leaving it out lists tokens without restricting them by state.
        /// </summary>
        [Option("provisioning-token-state", Alias = "-s", Description = "Provisioning Token state")]
        public ProvisioningTokenState? State { get; init; }
    }
}
