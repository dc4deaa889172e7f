namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

/// <summary>
/// Represents a default storage for the workspace.
/// </summary>
public record WorkspaceDefaultStorage
{
    /// <summary>
    /// Gets the ID of the subscription where the storage account is located.
    /// </summary>
    public required string SubscriptionId { get; init; }

    /// <summary>
    /// Gets the name of the resource group where the storage account is located.
    /// </summary>
    public required string ResourceGroupName { get; init; }

    /// <summary>
    /// Gets the name of the storage account.
    /// </summary>
    public required string StorageAccountName { get; init; }
}
