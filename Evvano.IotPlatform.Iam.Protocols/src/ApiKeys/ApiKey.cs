namespace Evvano.IotPlatform.Iam.Protocols.ApiKeys;

/// <summary>
/// Represents an API key associated with a subject's service account.
/// </summary>
public class ApiKey
{
    /// <summary>
    /// Gets the unique identifier for the API key.
    /// </summary>
    public required Guid ApiKeyId { get; init; }

    /// <summary>
    /// Gets the display name for the API key.
    /// </summary>
    public required string DisplayName { get; init; }

    /// <summary>
    /// Gets the expiration date of the API key, or <see langword="null" /> if the key does not expire.
    /// </summary>
    public DateTimeOffset? ExpiresAt { get; init; }

    /// <summary>
    /// Gets the ID of the subject that created this API key, or <see langword="null" /> if not available.
    /// </summary>
    public Guid? CreatorSubjectId { get; init; }

    /// <summary>
    /// Gets the public prefix of the API key secret (non-sensitive portion).
    /// </summary>
    public required string PublicPrefix { get; init; }

    /// <summary>
    /// Gets the creation timestamp of the API key.
    /// </summary>
    public required DateTimeOffset CreatedAt { get; init; }
}

/// <summary>
/// Represents an API key with its secret value, returned immediately after creation.
/// </summary>
public class ApiKeyWithSecret
{
    /// <summary>
    /// Gets the secret value of the API key. This is only returned once upon creation.
    /// </summary>
    public required string Secret { get; init; }

    /// <summary>
    /// Gets the unique identifier for the API key.
    /// </summary>
    public required Guid ApiKeyId { get; init; }

    /// <summary>
    /// Gets the display name for the API key.
    /// </summary>
    public required string DisplayName { get; init; }

    /// <summary>
    /// Gets the expiration date of the API key, or <see langword="null" /> if the key does not expire.
    /// </summary>
    public DateTimeOffset? ExpiresAt { get; init; }

    /// <summary>
    /// Gets the ID of the subject that created this API key, or <see langword="null" /> if not available.
    /// </summary>
    public Guid? CreatorSubjectId { get; init; }

    /// <summary>
    /// Gets the public prefix of the API key secret (non-sensitive portion).
    /// </summary>
    public required string PublicPrefix { get; init; }

    /// <summary>
    /// Gets the creation timestamp of the API key.
    /// </summary>
    public required DateTimeOffset CreatedAt { get; init; }
}
