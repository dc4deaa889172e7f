/*
 * Clears the default instance account through ResetAsync. When one was set, the previous value is
 * printed and a reset message logged; otherwise a message says none was set.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", "account", "forget", Description = "Forget default instance account")]
public class InstanceAccountForgetCommand(
    IInstanceAccountService instanceAccountService,
    ILogger<InstanceAccountForgetCommand> logger,
    ILocalFormatter formatter,
    ConfigOverwriteParameters configOverwriteParameters)
{
    [UseSymbols]
    public record Parameters : InstanceAccountParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration uses Config alone, without this command's parameters.
        var config = configOverwriteParameters.CreateConfiguration(Config);

        var previousValue = await instanceAccountService.ResetAsync(cancellationToken);

        // ResetAsync returns the previous account or null; null means nothing was set, so nothing
        // is formatted.
        if (previousValue != null)
        {
            formatter.Format(previousValue, config);

            logger.LogInformation("Successfully resetted current instance account to use.");
        }
        else
        {
            logger.LogInformation("Instance account to use is not set.");
        }

        return ExitCode.Success;
    }
}
