/*
 * Gets one provisioning token by its token id and prints it through the local formatter, using a
 * configuration merged from Config and the parameters.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Command("device-provisioning", "provisioning-token", "get", "Get Provisioning Token")]
public class ProvisioningTokenGetCommand(
    IProvisioningTokenService provisioningTokenService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// The token id is the only input.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<TokenIdOptionParser>]
        TokenIdOption TokenId) : ProvisioningTokenParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Unlike create and regenerate, the token goes through the formatter instead of
        // Console.WriteLine, and nothing is logged.
        var provisioningToken = await provisioningTokenService.GetAsync(parameters.TokenId, cancellationToken);

        formatter.Format(provisioningToken, config);

        return ExitCode.Success;
    }
}
