/*
 * Cancels a provisioning operation located by verification code or operation id and logs success;
 * nothing is formatted and no configuration is built.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Command("device-provisioning", "provisioning-operation", "cancel", "Cancel Provisioning Operation", ExportOutput = false)]
public class ProvisioningOperationCancelCommand(
    IProvisioningOperationService provisioningOperationService,
    ILogger<ProvisioningOperationCancelCommand> logger)
{
    /// <summary>
    /// Both identifier options are nullable; the ProvisioningOperationIdentifierParameters base
    /// receives them and exposes the Identifier used below.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<VerificationCodeOptionParser>]
        VerificationCodeOption? VerificationCode,
        [ArgumentParser<OperationIdOptionParser>]
        OperationIdOption? OperationId) : ProvisioningOperationIdentifierParameters(VerificationCode, OperationId)
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await provisioningOperationService.CancelAsync(parameters.Identifier, cancellationToken);

        // Written only after CancelAsync completes without throwing.
        logger.LogInformation("Successfully canceled provisioning operation.");

        return ExitCode.Success;
    }
}
