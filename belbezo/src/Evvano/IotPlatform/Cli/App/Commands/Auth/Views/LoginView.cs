/*
 * Builds the views shown after login. LoginView joins the status message, the instance label and
 * URI, the subject's display ID and a DefaultValuesView of the current defaults. When there is no
 * instance, account or workspace, placeholder text is shown in its place.
 */
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Instances.Models;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

namespace Evvano.IotPlatform.Cli.App.Commands.Auth.Views;

using InstanceMetadata = Evvano.IotPlatform.Cli.App.Instances.Models.InstanceMetadata;

internal record LoginView(
    string LoginStatusMessage,
    string Instance,
    Uri InstanceUri,
    string Email,
    DefaultValuesView Default)
{
    public static LoginView Create(string loginStatusMessage, string instanceLabel, InstanceMetadata instanceMetadata, SubjectInfo accountMetadata, Instance? currentInstance, Workspace? currentWorkspace)
        => new(
            loginStatusMessage,
            instanceLabel,
            instanceMetadata.InstanceUri,
            accountMetadata.GetDisplayId(),
            DefaultValuesView.Create(currentInstance, currentWorkspace));
}

internal record DefaultValuesView(
    string Instance,
    string SubjectId,
    string Workspace)
{
    /// <summary>
    /// The selected workspace ID comes from the instance, while the Workspace object only adds its
    /// display name.
    /// </summary>
    public static DefaultValuesView Create(Instance? currentInstance, Workspace? currentWorkspace)
        => new(
            currentInstance?.InstanceLabel ?? "No instance label set",
            currentInstance?.DefaultAccount?.GetDisplayId() ?? "No default account set",
            DescribeCurrentWorkspace(currentInstance?.CurrentWorkspace, currentWorkspace));

    /// <summary>
    /// Three cases: with no ID the result is "No workspace selected"; with an ID but no Workspace
    /// object it is the bare ID; with both, a display name "Plant A" and workspace ID "w1" give
    /// "Plant A (w1)". The ID in parentheses is taken from the Workspace object, not from
    /// currentWorkspaceId.
    /// </summary>
    static string DescribeCurrentWorkspace(string? currentWorkspaceId, Workspace? currentWorkspace)
        => currentWorkspaceId is null ? "No workspace selected" : (currentWorkspace is null ? currentWorkspaceId : $"{currentWorkspace.DisplayName} ({currentWorkspace.WorkspaceId})");
}
