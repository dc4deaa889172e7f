/*
 * Gets one stream by name and prints it through the local formatter, using a configuration merged
 * from Config and the parameters; no log line is written.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Command("data-flows", "stream", "get", Description = "Get Stream")]
public class StreamGetCommand(
    IStreamService streamService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption StreamName) : StreamParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The stream name is the only input, and the service result is formatted directly.
        var stream = await streamService.GetAsync(parameters.StreamName, cancellationToken);

        formatter.Format(stream, config);

        // Success is returned once formatting returns.
        return ExitCode.Success;
    }
}
