/*
 * Deletes an egress sink by identifier through the egress sink service and logs success. Nothing
 * is formatted, so no output configuration is built.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "delete", Description = "Delete Egress Sink")]
public class EgressSinkDeleteCommand(
    IEgressSinkService egressSinkService,
    ILogger<EgressSinkDeleteCommand> logger)
{
    /// <summary>
    /// Inherits EgressSinkParametersBase without overriding EgressSinkType, unlike the
    /// create-or-update commands.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption EgressSinkIdentifier) : EgressSinkParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await egressSinkService.DeleteAsync(parameters.EgressSinkIdentifier, cancellationToken);

        // Reached only when DeleteAsync completes without throwing.
        logger.LogInformation("Successfully deleted egress sink");

        return ExitCode.Success;
    }
}
