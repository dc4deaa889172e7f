/*
 * Lists all stream groups. Unlike most commands here, InvokeAsync takes ConfigOverwriteParameters
 * directly as its parameters object instead of a Parameters record.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Command("data-flows", "stream-group", "list", Description = "List Stream Group")]
public class StreamGroupListCommand(
    IStreamGroupService streamGroupService,
    ILocalFormatter formatter)
{
    public async Task<ExitCode> InvokeAsync(ConfigOverwriteParameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = parameters.CreateConfiguration(Config);

        // The whole sequence is gathered with ToArrayAsync before formatting; no stream groups
        // gives an empty array.
        var streamGroups = await streamGroupService.ListAsync(cancellationToken).ToArrayAsync(cancellationToken);

        formatter.Format(streamGroups, config);

        return ExitCode.Success;
    }
}
