/*
 * Gets one egress route by stream name, egress sink name and egress source (the same three values
 * the delete command takes) and prints it through the local formatter.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "get", Description = "Get Egress Route")]
public class StreamEgressRouteGetCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// All three identifying parameters are non-nullable.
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
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Positional order is stream, sink, source, then the token.
        var egressRoute = await routeService.GetAsync(parameters.StreamName, parameters.EgressSinkName, parameters.EgressSource, cancellationToken);

        // No log message is written; the formatted route is the output.
        formatter.Format(egressRoute, config);

        return ExitCode.Success;
    }
}
