/*
 * Lists all provisioning tokens by collecting the service's async sequence into an array and
 * formatting it.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Command("device-provisioning", "provisioning-token", "list", "List Provisioning Tokens")]
public class ProvisioningTokenListCommand(
    IProvisioningTokenService provisioningTokenService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Parameters adds nothing to ProvisioningTokenParametersBase.
    /// </summary>
    [UseSymbols]
    public record Parameters : ProvisioningTokenParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // ToArrayAsync reads the full sequence before formatting begins; with no tokens, an empty
        // array is formatted.
        var provisioningTokens = await provisioningTokenService.ListAsync(cancellationToken).ToArrayAsync(cancellationToken);

        formatter.Format(provisioningTokens, config);

        return ExitCode.Success;
    }
}
