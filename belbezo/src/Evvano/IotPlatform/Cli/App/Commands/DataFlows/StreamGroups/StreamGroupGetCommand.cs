/*
 * Gets one stream group by name and prints it through the local formatter. The configuration is
 * merged from Config and the command parameters.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Command("data-flows", "stream-group", "get", Description = "Get Stream Group")]
public class StreamGroupGetCommand(
    IStreamGroupService streamGroupService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Only the stream group name is taken.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption StreamGroupName) : StreamGroupParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // No log line follows; the formatted group is the command's only result besides the exit
        // code.
        var streamGroup = await streamGroupService.GetAsync(parameters.StreamGroupName, cancellationToken);

        formatter.Format(streamGroup, config);

        return ExitCode.Success;
    }
}
