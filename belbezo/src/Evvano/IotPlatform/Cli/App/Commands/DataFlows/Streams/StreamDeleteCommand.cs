/*
 * Deletes a stream by name through the stream service, passing the force option along, and logs
 * success; nothing is formatted.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Command("data-flows", "stream", "delete", Description = "Delete Stream")]
public class StreamDeleteCommand(
    IStreamService streamService,
    ILogger<StreamDeleteCommand> logger)
{
    /// <summary>
    /// Force is non-nullable and reaches DeleteAsync as given; its effect lies in the stream
    /// service.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption StreamName,
        [ArgumentParser<ForceOptionParser>]
        ForceOption Force) : StreamParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await streamService.DeleteAsync(parameters.StreamName, parameters.Force, cancellationToken);

        // Only reached when DeleteAsync does not throw.
        logger.LogInformation("Successfully deleted stream");

        return ExitCode.Success;
    }
}
