/*
 * Implements the "cancel" subcommand for a provisioning operation identified by its required ID.
 * It resolves the instance and workspace context, creates a device-provisioning client for that
 * context, and sends the cancel call. The HTTP status becomes output: 200 reports the operation as
 * already cancelled, 201 as cancelled by this call, and any other code as an error.
 */
using System.Net;

using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Name("cancel")]
[Desc("Cancel Provisioning Operation")]
public class ProvisioningOperationCancelCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<ProvisioningOperationCancelCommand.Parameters>, IHandlingCommandBase
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // If the context cannot be resolved, the command returns a parameter error before any
        // client is built or request is sent.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var serviceClient = await _serviceClientFactory.CreateDeviceProvisioningAsync(contextResult.Value, cancellationToken);

        var response = await serviceClient.CancelProvisioningOperationAsync(parameters.ProvisioningOperationId, cancellationToken);

        // Both 200 and 201 are treated as success, so running cancel a second time does not fail.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            return CommandResponse.Output($"Provisioning operation '{parameters.ProvisioningOperationId}' is already cancelled.");
        }
        
        if (response.StatusCode == HttpStatusCode.Created)
        {
            return CommandResponse.Output($"Provisioning operation '{parameters.ProvisioningOperationId}' cancelled successfully.");
        }

        // Status codes other than 200 and 201 become an error response rather than an exception.
        return CommandResponse.Error($"Unexpected status code: {response.StatusCode}");
        
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Required, so the command cannot run without an operation ID.
        /// </summary>
        [Option("provisioning-operation-id", Alias = "-p", Description = "Provisioning Operation ID")]
        public required Guid ProvisioningOperationId { get; init; }
    }
}
