/*
 * Looks up one egress sink by identifier and prints it with the local formatter. The configuration
 * is built from Config and the command's parameters.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "get", "Get Egress Sink")]
public class EgressSinkGetCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption EgressSinkIdentifier) : EgressSinkParametersBase
    { }

    /// <summary>
    /// Returns Success once formatting returns; errors from the service propagate as exceptions.
    /// </summary>
    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The result goes straight to the formatter and no log message is written.
        var egressSink = await egressSinkService.GetAsync(parameters.EgressSinkIdentifier, cancellationToken);

        formatter.Format(egressSink, config);

        return ExitCode.Success;
    }
}
