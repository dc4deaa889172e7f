using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

/// <summary>
/// Defines command for changing buffer maximal size for data gateway.
/// </summary>
public record BufferMaximalSizeCommand : IValidatableObject
{
    /// <summary>
    /// Indicator, whether maximal buffer size is enabled.
    /// </summary>
    [MemberNotNullWhen(true, nameof(SizeInMebiBytes))]

    public required bool IsEnabled { get; init; }

    /// <summary>
    /// Maximal buffer size in mebi bytes.
    /// </summary>
    public int? SizeInMebiBytes { get; init; }

    /// <summary>
    /// Checks that the size is given exactly when enabled, so the MemberNotNullWhen promise on
    /// IsEnabled holds after validation.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (IsEnabled)
        {
            // Enabled with no size cannot be used as a limit, so it is rejected.
            if (!SizeInMebiBytes.HasValue)
            {
                yield return new ValidationResult(
                     $"{nameof(SizeInMebiBytes)} must be specified when buffer maximal size is enabled.");
            }
        }

        if (!IsEnabled)
        {
            // A size sent while disabled would be ignored, so it is rejected rather than dropped
            // silently.
            if (SizeInMebiBytes is not null)
            {
                yield return new ValidationResult(
                     $"{nameof(SizeInMebiBytes)} must not be specified when buffer maximal size is not enabled.");
            }
        }
    }
}
