/*
 * Updates a workspace named by the id argument with an image retention and an optional display
 * name, description, tags and Time Series Insights instance URI, then prints the updated workspace
 * and logs success.
 */
using System.CommandLine.Invocation;
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "update", Description = "Update workspace")]
public class WorkspaceUpdateCommand(
    IWorkspaceService workspaceService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILocalFormatter formatter,
    ILogger<WorkspaceUpdateCommand> logger)
{
    /// <summary>
    /// DisplayName uses the optional parser here, unlike in create; ImageRetention stays
    /// non-nullable.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<IdArgumentParser>]
        IdArgument Workspace,
        [ArgumentParser<OptionalDisplayNameOptionParser>]
        DisplayNameOption? DisplayName,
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

        var workspaceId = parameters.Workspace.Value;

        // Positional order is id, display name, description, image retention, tags, instance URI.
        // This differs from CreateAsync's order, so each call must follow its own method's
        // signature.
        var workspace = await workspaceService.UpdateAsync(
            workspaceId,
            parameters.DisplayName,
            parameters.WorkspaceDescription,
            parameters.ImageRetention,
            parameters.Tags,
            parameters.TimeSeriesInsightsInstanceUri);

        // The workspace UpdateAsync returns is what gets formatted.
        formatter.Format(workspace, config);

        logger.LogInformation("Successfully updated workspace.");

        return ExitCode.Success;
    }
}
