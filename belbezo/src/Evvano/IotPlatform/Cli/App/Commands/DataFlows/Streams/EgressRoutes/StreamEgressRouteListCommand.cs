/*
 * Lists egress routes, optionally narrowed by stream name, egress sink name or both, and hands the
 * route service's sequence to the formatter.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "list", Description = "List Egress Routes")]
public class StreamEgressRouteListCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Both filters are nullable and go to ListAsync as given, including null.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption? StreamName,
        [ArgumentParser<EgressSinkNameOptionParser>]
        EgressSinkNameOption? EgressSinkName) : StreamEgressRouteParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {

        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The sequence is neither awaited nor collected with ToArrayAsync here, unlike the stream
        // and sink list commands; it is passed to the formatter as returned.
        var egressRoutes = routeService.ListAsync(parameters.StreamName, parameters.EgressSinkName, cancellationToken);

        formatter.Format(egressRoutes, config);

        return ExitCode.Success;
    }
}
