/*
 * Deletes one egress route identified by stream name, egress sink name and egress source, then
 * logs success; nothing is formatted.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "delete", Description = "Delete Egress Route")]
public class StreamEgressRoutesDeleteCommand(
    IRouteService routeService,
    ILogger<StreamEgressRoutesDeleteCommand> logger)
{
    /// <summary>
    /// Takes the same three non-nullable identifiers as the get command.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption StreamName,
        [ArgumentParser<EgressSinkNameOptionParser>]
        EgressSinkNameOption EgressSinkName,
        [ArgumentParser<EgressSourceOptionParser>]
        EgressSourceOption EgressSource) : StreamEgressRouteParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The positional order stream, sink, source must match DeleteAsync; the log line runs only
        // after the call completes without throwing.
        await routeService.DeleteAsync(parameters.StreamName, parameters.EgressSinkName, parameters.EgressSource, cancellationToken);

        logger.LogInformation("Successfully deleted egress route");

        return ExitCode.Success;
    }
}
