/*
 * Deletes a stream group by name, passing the force option through to the service, and logs
 * success once the call returns.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Command("data-flows", "stream-group", "delete", Description = "Delete Stream Group")]
public class StreamGroupDeleteCommand(
    IStreamGroupService streamGroupService,
    ILogger<StreamGroupDeleteCommand> logger)
{
    /// <summary>
    /// Force is declared non-nullable and reaches DeleteAsync unchanged; its effect is decided by
    /// the stream group service.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption StreamGroupName,
        [ArgumentParser<ForceOptionParser>]
        ForceOption Force) : StreamGroupParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await streamGroupService.DeleteAsync(parameters.StreamGroupName, parameters.Force, cancellationToken);

        // Not reached if DeleteAsync throws.
        logger.LogInformation("Successfully deleted stream group.");

        return ExitCode.Success;
    }
}
