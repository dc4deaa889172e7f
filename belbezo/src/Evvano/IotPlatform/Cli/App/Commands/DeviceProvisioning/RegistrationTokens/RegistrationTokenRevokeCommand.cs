/*
 * Revokes a registration token by its token id through the registration token service and logs
 * success; nothing is formatted.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens;

[Command("device-provisioning", "registration-token", "revoke", "Revoke Registration Token", ExportOutput = false)]
public class RegistrationTokenRevokeCommand(
    IRegistrationTokenService registrationTokenService,
    ILogger<RegistrationTokenRevokeCommand> logger)
{
    /// <summary>
    /// The token id is the only parameter.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<TokenIdOptionParser>]
        TokenIdOption TokenId) : RegistrationTokenParametersBase
    { }

    /// <summary>
    /// No configuration is built because no output is formatted.
    /// </summary>
    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await registrationTokenService.RevokeAsync(parameters.TokenId, cancellationToken);

        // Reached only when RevokeAsync does not throw.
        logger.LogInformation("Successfully revoked registration token.");

        return ExitCode.Success;
    }
}
