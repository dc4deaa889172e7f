/*
 * Creates a provisioning token with an optional expiration, re-provisioning count and introduction
 * attempts count, writes the raw token to the console and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Command("device-provisioning", "provisioning-token", "create", "Create Provisioning Token", ExportOutput = false)]
public class ProvisioningTokenCreateCommand(
    IProvisioningTokenService provisioningTokenService,
    ILogger<ProvisioningTokenCreateCommand> logger)
{
    /// <summary>
    /// All three limits are nullable and reach CreateAsync as given.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<ExpirationOptionParser>]
        ExpirationOption? Expiration,
        [ArgumentParser<AllowedReprovisioningCountOptionParser>]
        AllowedReprovisioningCountOption? AllowedReprovisioningCount,
        [ArgumentParser<AllowedIntroductionAttemptsCountOptionParser>]
        AllowedIntroductionAttemptsCountOption? AllowedIntroductionAttemptsCount) : ProvisioningTokenParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // Positional order is expiration, re-provisioning count, introduction attempts count,
        // token.
        var provisioningToken = await provisioningTokenService.CreateAsync(
            parameters.Expiration, parameters.AllowedReprovisioningCount, parameters.AllowedIntroductionAttemptsCount, cancellationToken);

        // The token string is written with Console.WriteLine rather than the local formatter, so
        // no output configuration applies and only the token text appears on that line.
        Console.WriteLine(provisioningToken.Token);

        logger.LogInformation("Successfully created provisioning token.");

        return ExitCode.Success;
    }
}
