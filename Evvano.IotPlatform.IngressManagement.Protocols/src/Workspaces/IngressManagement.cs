using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Workspaces;


/// <summary>
/// Represents a workspace.
/// </summary>
public record Workspace
{
    /// <summary>
    /// Gets the unique identifier of the workspace.
    /// </summary>
    public required Guid Id { get; init; }

    /// <summary>
    /// Gets the version of the workspace.
    /// </summary>
    public required long Version { get; init; }

    /// <summary>
    /// Required, so a workspace always carries storage and default group settings.
    /// </summary>
    public required WorkspaceProperties Properties { get; init; }
}

/// <summary>
/// Represents properties of a workspace.
/// </summary>
public record WorkspaceProperties
{
    /// <summary>
    /// Gets the storage configuration.
    /// </summary>
    public required StreamStorageConfig Storage { get; init; }

    /// <summary>
    /// Gets the default stream group for the workspace.
    /// </summary>
    public required WorkspaceDefaultStreamGroup DefaultStreamGroup { get; init; }
}

/// <summary>
/// Represents the default stream group for a workspace.
/// </summary>
public record WorkspaceDefaultStreamGroup : IValidatableObject
{
    /// <summary>
    /// Indicates whether the default stream group is enabled.
    /// </summary>
    [MemberNotNullWhen(true, nameof(StreamGroupName))]
    public required bool IsEnabled { get; init; }

    /// <summary>
    /// Gets the stream group name.
    /// </summary>
    public string? StreamGroupName { get; init; }

    /// <summary>
    /// Enabled requires a name and disabled forbids one, so an enabled group always has a name, as
    /// the attribute on IsEnabled tells the compiler.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // Only null counts as missing, so an empty name passes when enabled.
        if (IsEnabled && StreamGroupName == null)
        {
            yield return new ValidationResult("Stream group name must be provided when default workspace stream group is enabled.");
        }

        // Both checks are independent, yet at most one can fail for a given instance.
        if (!IsEnabled && StreamGroupName != null)
        {
            yield return new ValidationResult("Stream group name must not be provided when default stream group is disabled.");
        }
    }

    /// <summary>
    /// Builds a disabled group that passes validation.
    /// </summary>
    public static WorkspaceDefaultStreamGroup Disabled() => new()
    {
        IsEnabled = false,
        StreamGroupName = null
    };

    /// <summary>
    /// Passing null here yields an instance that fails validation.
    /// </summary>
    public static WorkspaceDefaultStreamGroup Enabled(string streamGroupName) => new()
    {
        IsEnabled = true,
        StreamGroupName = streamGroupName
    };
}


/// <summary>
/// Represents the secrets of a workspace.
/// </summary>
public record WorkspaceSecrets
{
    /// <summary>
    /// The storage account connection string.
    /// </summary>
    public required string StorageAccountConnectionString { get; init; }
}
