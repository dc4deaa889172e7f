namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

/// <summary>
/// Represents grouping of resources in the Evvano IoT Platform.
/// </summary>
public record Workspace
{
    /// <summary>
    /// Gets the ID of the workspace.
    /// </summary>
    /// <remarks>
    /// Workspace ID is always a fixed length string, which is a valid URL segment.
    /// </remarks>
    public required Guid WorkspaceId { get; init; }

    /// <summary>
    /// Gets the friendly name of the workspace.
    /// </summary>
    /// <remarks>
    /// Display name can contain arbitrary UTF-8 character and it's is not guaranteed
    /// to be unique accross the whole Evvano IoT Platform.
    /// </remarks>
    public required string DisplayName { get; init; }

    /// <summary>
    /// Gets the timestamp indicating when the workspace was created.
    /// </summary>
    public required DateTimeOffset CreatedAt { get; init; }

    /// <summary>
    /// Gets the ID of the user who created the workspace.
    /// </summary>
    public required Guid CreatedBy { get; init; }

    /// <summary>
    /// Gets the current state of the workspace.
    /// </summary>
    public required WorkspaceState State { get; init; }

    /// <summary>
    /// Gets the reason that has caused the workspace to be in its current state.
    /// </summary>
    public WorkspaceStateChangeReason? StateChangeReason { get; init; }

    /// <summary>
    /// Gets the default storage of the workspace.
    /// </summary>
    public required WorkspaceDefaultStorage WorkspaceDefaultStorage { get; init; }
}
