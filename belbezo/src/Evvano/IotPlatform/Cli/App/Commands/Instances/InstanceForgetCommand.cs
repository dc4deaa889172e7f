/*
 * Clears the default instance through ResetAsync. If one was set, the previous instance is printed
 * and a reset message logged; otherwise a message says none was set.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", "forget", Description = "Forget default instance")]
public class InstanceForgetCommand(
    IInstanceService instanceService,
    ILogger<InstanceForgetCommand> logger,
    ILocalFormatter formatter,
    ConfigOverwriteParameters configOverwriteParameters)
{
    [UseSymbols]
    public record Parameters : InstanceParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // Built from Config alone; the command's parameters are not part of it.
        var config = configOverwriteParameters.CreateConfiguration(Config);

        var previousValue = await instanceService.ResetAsync(cancellationToken);

        // A null previous value skips formatting and takes the 'not set' branch.
        if (previousValue != null)
        {
            formatter.Format(previousValue, config);

            logger.LogInformation("Successfully resetted current instance to use.");
        }
        else
        {
            logger.LogInformation("Instance to use is not set.");
        }

        return ExitCode.Success;
    }
}
