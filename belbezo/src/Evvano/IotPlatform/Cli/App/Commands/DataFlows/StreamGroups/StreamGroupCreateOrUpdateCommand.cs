/*
 * Creates or updates a stream group from its name, storage account settings, retention, creation
 * policy, egress configuration and description. It then formats the returned group and logs
 * whether it was created or updated.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Command("data-flows", "stream-group", "create-or-update", Aliases = ["cu"], Description = "Create/Update Stream Group")]
public class StreamGroupCreateOrUpdateCommand(
    IStreamGroupService streamGroupService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter,
    ILogger<StreamGroupCreateOrUpdateCommand> logger)
{
    /// <summary>
    /// Name, storage account path and creation policy are non-nullable; the connection string,
    /// retention, egress configuration and description may be absent and are forwarded unchanged.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption StreamGroupName,
        [ArgumentParser<OptionalStorageAccountConnectionStringOptionParser>]
        ConnectionStringOption? StorageAccountConnectionString,
        [ArgumentParser<StorageAccountPathOptionParser>]
        StorageAccountPathOption StorageAccountPath,
        [ArgumentParser<StreamGroupRetentionOptionParser>]
        StreamRetentionOption? Retention,
        [ArgumentParser<StreamGroupCreationPolicyOptionParser>]
        StreamCreationPolicyOption CreationPolicy,
        [ArgumentParser<OptionalStreamGroupEgressConfiguration>]
        StreamGroupEgressConfigurationOption? EgressConfiguration,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : StreamGroupParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // All eight arguments are positional, so this order must match CreateOrUpdateAsync
        // exactly; the connection string comes before the path.
        var streamGroupSnapshot = await streamGroupService.CreateOrUpdateAsync(
            parameters.StreamGroupName, parameters.StorageAccountConnectionString, parameters.StorageAccountPath, parameters.Retention, parameters.CreationPolicy, parameters.EgressConfiguration, parameters.Description, cancellationToken);

        // Only the StreamGroup part of the snapshot is formatted; Created is used just for the log
        // wording.
        formatter.Format(streamGroupSnapshot.StreamGroup, config);

        // For example, Created false logs 'Successfully updated stream group.'
        logger.LogInformation("Successfully {CreatedUpdated} stream group.", streamGroupSnapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
