/*
 * Regenerates the provisioning token with the given id, writes the new token text to the console
 * and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Command("device-provisioning", "provisioning-token", "regenerate", "Regenerate Provisioning Token", ExportOutput = false)]
public class ProvisioningTokenRegenerateCommand(
    IProvisioningTokenService provisioningTokenService,
    ILogger<ProvisioningTokenRegenerateCommand> logger)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<TokenIdOptionParser>]
        TokenIdOption TokenId) : ProvisioningTokenParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        var provisioningToken = await provisioningTokenService.RegenerateAsync(parameters.TokenId, cancellationToken);

        // Console.WriteLine bypasses the local formatter, as in create, so the output
        // configuration does not apply to the token.
        Console.WriteLine(provisioningToken.Token);

        // Logged only after RegenerateAsync returns.
        logger.LogInformation("Successfully regenerated provisioning token.");

        return ExitCode.Success;
    }
}
