/*
 * Gets a provisioning operation by either its verification code or its operation id and prints it
 * through the local formatter; no log message is written.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Command("device-provisioning", "provisioning-operation", "get", "Get Provisioning Operation using either Verification Code or Operation ID", ExportOutput = false)]
public class ProvisioningOperationGetCommand(
    IProvisioningOperationService provisioningOperationService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Both options are nullable and passed to the ProvisioningOperationIdentifierParameters base,
    /// which exposes the Identifier given to GetAsync; this command takes no device id.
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
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        var operation = await provisioningOperationService.GetAsync(
            parameters.Identifier, cancellationToken);

        // The whole operation returned by GetAsync is formatted, unlike approve, which formats
        // only its Operation part.
        formatter.Format(operation, config);

        return ExitCode.Success;
    }
}
