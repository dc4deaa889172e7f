/*
 * Sets the default instance to the given id through the instance service, prints the instance it
 * returns and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", "use", Description = "Set default instance")]
public class InstanceUseCommand(
    IInstanceService instanceService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<InstanceUseCommand> logger,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<InstanceIdOptionParser>]
        InstanceIdOption InstanceId) : InstanceParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // UseAsync returns the selected Instance, and that object, not the id, is what the
        // formatter receives.
        Instance instance = await instanceService.UseAsync(parameters.InstanceId, cancellationToken);

        formatter.Format(instance, config);

        // Logged only after UseAsync and formatting return without throwing.
        logger.LogInformation("Successfully set current instance to use.");

        return ExitCode.Success;
    }
}
