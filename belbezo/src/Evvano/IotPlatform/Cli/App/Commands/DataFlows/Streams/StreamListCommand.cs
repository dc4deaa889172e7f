/*
 * Lists all streams: the service sequence is collected with ToArrayAsync and the array is handed
 * to the formatter.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Command("data-flows", "stream", "list", Description = "List Streams")]
public class StreamListCommand(
    IStreamService streamService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Parameters adds nothing beyond StreamParametersBase.
    /// </summary>
    [UseSymbols]
    public record Parameters : StreamParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Nothing is formatted until the whole sequence has been read; an empty result yields an
        // empty array.
        var streams = await streamService.ListAsync(cancellationToken).ToArrayAsync(cancellationToken);

        formatter.Format(streams, config);

        return ExitCode.Success;
    }
}
