/*
 * Fetches the storage account connection string of a stream group and prints it through the local
 * formatter, with no log message afterwards.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Command("data-flows", "stream-group", "get-secret", Description = "Get Stream Group connection string to the storage account")]
public class StreamGroupGetSecretCommand(
    IStreamGroupService streamGroupService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Takes just the stream group name, like the plain get command.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption StreamGroupName) : StreamGroupParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The connection string result is passed to the formatter together with the merged
        // configuration.
        var streamGroupConnectionString = await streamGroupService.GetConnectionStringAsync(parameters.StreamGroupName, cancellationToken);

        formatter.Format(streamGroupConnectionString, config);

        return ExitCode.Success;
    }
}
