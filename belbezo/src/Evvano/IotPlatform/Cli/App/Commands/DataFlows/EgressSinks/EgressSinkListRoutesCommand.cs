/*
 * Lists egress sinks with their egress routes, optionally narrowed to one sink identifier, and
 * passes the service's result to the formatter.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "list-routes", Description = "List Egress Routes associated with Egress Sinks")]
public class EgressSinkListRoutesCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// The identifier is nullable here, unlike in the get and delete commands; the service receives
    /// it as given.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption? EgressSinkIdentifier) : EgressSinkParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The returned sequence is neither awaited nor collected into an array; it is handed to
        // the formatter as returned.
        var egressSinks = egressSinkService.ListWithRoutesAsync(
            parameters.EgressSinkIdentifier,
            cancellationToken);

        formatter.Format(egressSinks, config);

        return ExitCode.Success;
    }
}
