/*
 * Approves a provisioning operation located by verification code or operation id, optionally with
 * a device id. It then prints the approved operation and logs whether it was approved now or had
 * already been approved.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Command("device-provisioning", "provisioning-operation", "approve", "Approve Provisioning Operation", ExportOutput = false)]
public class ProvisioningOperationApproveCommand(
    IProvisioningOperationService provisioningOperationService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<ProvisioningOperationApproveCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// VerificationCode and OperationId are both nullable and handed to the
    /// ProvisioningOperationIdentifierParameters base, which supplies the Identifier passed to the
    /// service; DeviceId is optional.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<VerificationCodeOptionParser>]
        VerificationCodeOption? VerificationCode,
        [ArgumentParser<OperationIdOptionParser>]
        OperationIdOption? OperationId,
        [ArgumentParser<OptionalDeviceIdOptionParser>]
        DeviceIdOption? DeviceId) : ProvisioningOperationIdentifierParameters(VerificationCode, OperationId)
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        var provisioningOperation = await provisioningOperationService.ApproveAsync(
            parameters.Identifier, parameters.DeviceId, cancellationToken);

        // Only the Operation part of the result is formatted.
        formatter.Format(provisioningOperation.Operation, config);

        // WasAlreadyApproved true prefixes 're-', logging 'Successfully re-approved provisioning
        // operation.'; false logs 'Successfully approved provisioning operation.'
        logger.LogInformation($"Successfully {(provisioningOperation.WasAlreadyApproved ? "re-" : string.Empty)}approved provisioning operation.");

        return ExitCode.Success;
    }
}
