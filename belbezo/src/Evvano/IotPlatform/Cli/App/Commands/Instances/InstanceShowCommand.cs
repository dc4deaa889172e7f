/*
 * Gets one instance by id through the instance service and prints it with the local formatter; no
 * log message is written.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", "show", Description = "Show instance details")]
public class InstanceShowCommand(
    IInstanceService instanceService,
    ILocalFormatter formatter,
    ConfigOverwriteParameters configOverwriteParameters)
{
    /// <summary>
    /// The instance id is the only input.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<InstanceIdOptionParser>]
        InstanceIdOption InstanceId) : InstanceParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Calls GetAsync, not UseAsync as the use command does.
        var instance = await instanceService.GetAsync(parameters.InstanceId, cancellationToken);

        formatter.Format(instance, config);

        return ExitCode.Success;
    }
}
