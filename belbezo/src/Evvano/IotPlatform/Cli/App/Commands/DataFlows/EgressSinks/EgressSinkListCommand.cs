/*
 * Lists all egress sinks: the service's async sequence is collected into an array, and then the
 * whole array is handed to the formatter.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "list", "List Egress Sinks")]
public class EgressSinkListCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters : EgressSinkParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // ToArrayAsync enumerates the full sequence first, so nothing is printed until every sink
        // has arrived; an empty sequence yields an empty array.
        var egressSinks = await egressSinkService.ListAsync(cancellationToken).ToArrayAsync(cancellationToken);

        formatter.Format(egressSinks, config);

        return ExitCode.Success;
    }
}
