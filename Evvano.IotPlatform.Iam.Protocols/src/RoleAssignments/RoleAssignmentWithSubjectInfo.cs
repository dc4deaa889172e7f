namespace Evvano.IotPlatform.Iam.Protocols.RoleAssignments;

/// <summary>
/// Represents role assignment information with subject details.
/// </summary>
public record RoleAssignmentWithSubjectInfo
{
    /// <summary>
    /// The subject ID (e.g. a user ID, service principal ID, or group ID).
    /// </summary>
    public required Guid SubjectId { get; init; }

    /// <summary>
    /// The subject type (e.g. "user", "service", "group").
    /// Nullable if subject resolution fails.
    /// </summary>
    public string? SubjectType { get; init; }

    /// <summary>
    /// The subject display name (e.g. user's name).
    /// Nullable if subject resolution fails are the display name is not available.
    /// </summary>
    public string? SubjectDisplayName { get; init; }

    /// <summary>
    /// The subject email address (for users)
    /// Nullable if subject resolution fails, subject is not a user, or the email is not available.
    /// </summary>
    public string? SubjectEmail { get; init; }

    /// <summary>
    /// The resource ID to which the role is assigned.
    /// </summary>
    public required string AssetId { get; init; }

    /// <summary>
    /// The assigned role.
    /// </summary>
    public required string Role { get; init; }
}
