/*
 * Creates or updates the platform-stream egress sink. No connection details are taken: an
 * identifier, a description and an optional example publish handler and stream group name go to
 * the egress sink service, and then the result is formatted and logged.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "create-or-update", "platform-stream", Aliases = ["ps"], Description = "Update Platform Stream Egress Sink")]
public class EgressSinkCreateOrUpdatePlatformStreamCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<EgressSinkCreateOrUpdatePlatformStreamCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Only the identifier is non-nullable; the other three values may be absent.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption EgressSinkIdentifier,
        [ArgumentParser<PublishHandlerOptionParser>]
        PublishHandlerOption? ExamplePublishHandler,
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption? ExampleStreamGroupName,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : EgressSinkParametersBase
    {
        /// <summary>
        /// Sink type is read from a new EgressSinkCreateOrUpdatePlatformStreamOptions on each
        /// access.
        /// </summary>
        public override string EgressSinkType => new EgressSinkCreateOrUpdatePlatformStreamOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Positional arguments follow CreateOrUpdatePlatformStreamAsync's parameter order.
        var snapshot = await egressSinkService.CreateOrUpdatePlatformStreamAsync(parameters.EgressSinkIdentifier, parameters.Description, parameters.ExamplePublishHandler, parameters.ExampleStreamGroupName, cancellationToken);

        formatter.Format(snapshot.EgressSink, config);

        // The wording comes from the snapshot's Created flag, so false logs 'Successfully updated
        // egress sink.'
        logger.LogInformation("Successfully {CreatedUpdated} egress sink.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
