/*
 * Represents the message time-to-live setting as a stored record and an incoming command. The
 * command is valid only when Duration is present exactly when IsEnabled is true.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

public record MessageTtl
{
    public required bool IsEnabled { get; init; }

    public TimeSpan? Duration { get; init; }

    public static MessageTtl Disabled => new() { IsEnabled = false, Duration = null };

    public static MessageTtl Enabled(TimeSpan duration) => new() { IsEnabled = true, Duration = duration };
}

public record MessageTtlCommand : IValidatableObject
{
    [MemberNotNullWhen(true, nameof(Duration))]
    public required bool IsEnabled { get; init; }

    public TimeSpan? Duration { get; init; }

    /// <summary>
    /// Validate is an iterator, so no check runs until its results are enumerated. It yields at
    /// most one result, because the two conditions exclude each other.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (IsEnabled && Duration is null)
        {
            yield return new ValidationResult("Duration must be specified when message TTL is enabled.");
        }
        if (!IsEnabled && Duration is not null)
        {
            yield return new ValidationResult("Duration must not be specified when message TTL is not enabled.");
        }
    }
}
