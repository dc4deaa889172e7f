/*
 * Creates a workspace from an id, a display name, an image retention and an optional description,
 * tags and Time Series Insights instance URI, then formats the created workspace and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "create", Description = "Create workspace")]
public class WorkspaceCreateCommand(
    IWorkspaceService workspaceService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter,
    ILogger<WorkspaceCreateCommand> logger)
{
    /// <summary>
    /// Id, DisplayName and ImageRetention are non-nullable; the description, tags and instance URI
    /// are nullable and forwarded as given.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<IdOptionParser>]
        IdOption Id,
        [ArgumentParser<DisplayNameOptionParser>]
        DisplayNameOption DisplayName,
        [ArgumentParser<WorkspaceDescriptionOptionParser>]
        WorkspaceDescriptionOption? WorkspaceDescription,
        [ArgumentParser<WorkspaceTagsOptionParser>]
        WorkspaceTagsOption? Tags,
        [ArgumentParser<TimeSeriesInsightsInstanceUriOptionParser>]
        TimeSeriesInsightsInstanceUriOption? TimeSeriesInsightsInstanceUri,
        [ArgumentParser<ImageRetentionOptionParser>]
        ImageRetentionOption ImageRetention) : WorkspaceParameterBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Arguments are positional: id, display name, description, tags, instance URI, image
        // retention. Update takes image retention earlier in its list.
        var workspace = await workspaceService.CreateAsync(
            parameters.Id, parameters.DisplayName, parameters.WorkspaceDescription, parameters.Tags,
            parameters.TimeSeriesInsightsInstanceUri, parameters.ImageRetention);

        // The workspace the service returns is what gets formatted.
        formatter.Format(workspace, config);

        logger.LogInformation("Sucessffully created workspace.");

        return ExitCode.Success;
    }
}
