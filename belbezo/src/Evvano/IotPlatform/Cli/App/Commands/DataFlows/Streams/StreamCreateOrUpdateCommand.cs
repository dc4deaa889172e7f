/*
 * Creates or updates a stream within a stream group. Minute counts are turned into TimeSpan
 * values, and all options are passed by name to the stream service; the rest are forwarded
 * unchanged. The returned snapshot supplies the stream to format and the Created flag for the log
 * wording.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Command("data-flows", "stream", "create-or-update", Aliases = ["cu"], Description = "Create/Update Stream")]
public class StreamCreateOrUpdateCommand(
    IStreamService streamService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter,
    ILogger<StreamCreateOrUpdateCommand> logger)
{
    /// <summary>
    /// Non-nullable: stream name, stream group name, inactivity close duration, creation policy,
    /// the Event Hub capture flag and the skip-transformations flag. The remaining nine are
    /// nullable.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption StreamName,
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption StreamGroupName,
        [ArgumentParser<InactivityCloseDurationOptionParser>]
        InactivityCloseDurationOption InactivityCloseDurationMinutes,
        [ArgumentParser<ForceCloseDurationOptionParser>]
        ForceCloseDurationOption? ForceCloseDurationMinutes,
        [ArgumentParser<OptionalStorageAccountConnectionStringOptionParser>]
        ConnectionStringOption? StorageAccountConnectionString,
        [ArgumentParser<StorageAccountPathOptionParser>]
        StorageAccountPathOption? StorageAccountPath,
        [ArgumentParser<StreamCreationPolicyOptionParser>]
        StreamCreationPolicyOption CreationPolicy,
        [ArgumentParser<StreamRetentionOptionParser>]
        StreamRetentionOption? Retention,
        [ArgumentParser<IncludeEventHubCaptureOptionParser>]
        IncludeEventHubCaptureOption IncludeEventHubCapture,
        [ArgumentParser<SkipTransformationsOptionParser>]
        SkipTransformationsOption SkipTransformations,
        [ArgumentParser<StorageConfigurationOptionParser>]
        StreamStorageConfigurationOption? StorageConfiguration,
        [ArgumentParser<OptionalStreamEgressConfigurationOptionParser>]
        StreamEgressConfigurationOption? EgressConfiguration,
        [ArgumentParser<StreamMachineAccountAttributesCollectionOptionParser>]
        StreamMachineAccountAttributesCollectionOption? MachineAccountAttributes,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description,
        [ArgumentParser<OptionalStreamCompressionOptionParser>]
        StreamCompressionOption? StreamCompression) : StreamParametersBase
    { }

    /// <summary>
    /// A throw from the service skips both formatting and logging.
    /// </summary>
    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration merges Config with the parameters before any service call.
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The inactivity duration goes to TimeSpan.FromMinutes directly, so 30 becomes a 30-minute
        // TimeSpan. The force close duration is converted only when present (120 becomes two
        // hours) and stays null otherwise. The forceCloseDurationMinutes argument receives that
        // TimeSpan, not a minute count. The trailing positional cancellationToken compiles only
        // because it sits in its parameter's declared position.
        var stream = await streamService.CreateOrUpdateAsync(
            streamName: parameters.StreamName,
            streamGroupName: parameters.StreamGroupName,
            inactivityCloseDuration: TimeSpan.FromMinutes(parameters.InactivityCloseDurationMinutes),
            forceCloseDurationMinutes: parameters.ForceCloseDurationMinutes == null
                ? null
                : TimeSpan.FromMinutes(parameters.ForceCloseDurationMinutes.Value),
            storageAccountConnectionString: parameters.StorageAccountConnectionString,
            storageAccountPath: parameters.StorageAccountPath,
            creationPolicy: parameters.CreationPolicy,
            retention: parameters.Retention,
            includeEventHubCapture: parameters.IncludeEventHubCapture,
            skipTransformations: parameters.SkipTransformations,
            storageConfiguration: parameters.StorageConfiguration,
            egressConfiguration: parameters.EgressConfiguration,
            machineAccountAttributes: parameters.MachineAccountAttributes,
            streamCompression: parameters.StreamCompression,
            description: parameters.Description,
            cancellationToken);

        // stream.Stream is formatted, not the whole snapshot; stream.Created picks the word in the
        // log, so false logs 'Successfully updated stream.'
        formatter.Format(stream.Stream, config);

        logger.LogInformation("Successfully {CreatedUpdated} stream.", stream.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
