/*
 * Fetches the connection string of a stream's custom storage account and prints it through the
 * local formatter, mirroring the stream-group get-secret command.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Command("data-flows", "stream", "get-secret", Description = "Get Stream connection string to the custom storage account")]
public class StreamGetSecretCommand(
    IStreamService streamService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Only the stream name is taken.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption StreamName) : StreamParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The connection string result goes to the formatter with the merged configuration; no log
        // message follows.
        var streamConnectionString = await streamService.GetConnectionStringAsync(parameters.StreamName, cancellationToken);

        formatter.Format(streamConnectionString, config);

        return ExitCode.Success;
    }
}
