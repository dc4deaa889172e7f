/*
 * Lists instances through the instance account service's GroupAndListAsync and formats the result.
 * There is no parameters record, and the method returns 0 as a plain int.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", "list", Description = "List available instances")]
public class InstanceListCommand(
    IInstanceAccountService instanceAccountService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    public async Task<int> InvokeAsync(InvocationContext context, CancellationToken cancellationToken)
    {
        var instances = await instanceAccountService.GroupAndListAsync(cancellationToken);

        // Here the configuration is built after the service call, not before it.
        var config = configOverwriteParameters.CreateConfiguration(Config);

        formatter.Format(instances, config);

        return 0;
    }
}
