using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation;

/// <summary>
/// Represents configuration of stream concatenation.
/// </summary>
public record StreamConcatenationCommand : IValidatableObject
{
    /// <summary>
    /// Indicates whether concatenation is enabled.
    /// </summary>
    [MemberNotNullWhen(returnValue: true, nameof(Mode))]
    public required bool IsEnabled { get; init; }

    /// <summary>
    /// Concatenation mode.
    /// </summary>
    public StreamConcatenationMode? Mode { get; init; }

    /// <summary>
    /// Maximal stream staleness (max time for stream reopening/closing).
    /// </summary>
    public TimeSpan? MaxStaleness { get; init; }

    /// <inheritdoc/>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // MemberNotNullWhen on IsEnabled promises callers that Mode is non-null when it is true,
        // so this check keeps that promise honest for deserialized input.
        if (IsEnabled)
        {
            if (Mode is null)
            {
                yield return new ValidationResult($"{nameof(Mode)} must be specified when concatenation is enabled.");
            }
        }

        // The rules are checked separately, so one invalid command can yield several results, e.g.
        // disabled with both Mode and MaxStaleness set gives two.
        if (!IsEnabled)
        {
            if (Mode is not null)
            {
                yield return new ValidationResult($"{nameof(Mode)} must not be specified when concatenation is not enabled.");
            }
        }

        if (!IsEnabled)
        {
            // MaxStaleness stays optional when enabled; only its presence while disabled is
            // rejected.
            if (MaxStaleness is not null)
            {
                yield return new ValidationResult($"{nameof(MaxStaleness)} must not be specified when concatenation is not enabled.");
            }
        }
    }

    /// <summary>
    /// Factory method for <see cref="StreamConcatenationCommand"/> with disabled concatenation.
    /// </summary>
    public static StreamConcatenationCommand Disabled()
    {
        // Leaving MaxStaleness unset matters here, since a disabled command carrying it would fail
        // validation.
        return new StreamConcatenationCommand
        {
            IsEnabled = false,
            Mode = null
        };
    }

    /// <summary>
    /// Factory method for <see cref="StreamConcatenationCommand"/> with enabled concatenation.
    /// </summary>
    public static StreamConcatenationCommand Enabled(StreamConcatenationMode mode, TimeSpan? maxStaleness)
    {
        return new StreamConcatenationCommand
        {
            IsEnabled = true,
            Mode = mode,
            MaxStaleness = maxStaleness
        };
    }
}
