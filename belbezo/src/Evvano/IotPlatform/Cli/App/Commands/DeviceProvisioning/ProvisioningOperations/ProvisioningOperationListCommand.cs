/*
 * Lists all provisioning operations: the service's async sequence is read into an array with
 * ToArrayAsync and the array is formatted.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Command("device-provisioning", "provisioning-operation", "list", "List Provisioning Operations")]
public class ProvisioningOperationListCommand(
    IProvisioningOperationService provisioningOperationService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Derives from ProvisioningOperationParameters, not from the identifier base used by get,
    /// approve and cancel.
    /// </summary>
    [UseSymbols]
    public record Parameters : ProvisioningOperationParameters
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Formatting waits for the complete sequence; an empty result formats an empty array.
        var provisioningOperations = await provisioningOperationService.ListAsync(cancellationToken).ToArrayAsync(cancellationToken);

        formatter.Format(provisioningOperations, config);

        return ExitCode.Success;
    }
}
