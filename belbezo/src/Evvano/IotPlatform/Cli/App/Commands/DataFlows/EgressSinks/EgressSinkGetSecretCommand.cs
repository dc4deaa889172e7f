/*
 * Fetches an egress sink together with its secret connection information and prints that combined
 * object through the local formatter, with no log message.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "get-secret", Description = "Get Egress Sink secret connection information")]
public class EgressSinkGetSecretCommand(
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
    /// Same flow as the plain get command, but it calls GetWithSecretAsync, so the formatted output
    /// includes whatever secret data that result carries.
    /// </summary>
    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration merges Config with this command's parameters.
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        var egressSinkWithSecret = await egressSinkService.GetWithSecretAsync(parameters.EgressSinkIdentifier, cancellationToken);

        formatter.Format(egressSinkWithSecret, config);

        return ExitCode.Success;
    }
}
