/*
 * Sets the default instance account to the given id through the instance account service, prints
 * the account the service returns and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", "account", "use", Description = "Set default instance account")]
public class InstanceAccountUseCommand(
    IInstanceAccountService instanceAccountService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<InstanceAccountUseCommand> logger,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<InstanceAccountIdOptionParser>]
        InstanceAccountIdOption InstanceAccountId) : InstanceAccountParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // UseAsync returns the selected InstanceAccount, and that object, rather than the id
        // passed in, is what gets formatted.
        InstanceAccount instanceAccount = await instanceAccountService.UseAsync(parameters.InstanceAccountId, cancellationToken);

        formatter.Format(instanceAccount, config);

        // Logged only after UseAsync and formatting both complete.
        logger.LogInformation("Successfully set current instance account to use.");

        return ExitCode.Success;
    }
}
