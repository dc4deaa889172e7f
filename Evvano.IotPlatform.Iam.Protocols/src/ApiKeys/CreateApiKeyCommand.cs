using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.Iam.Protocols.ApiKeys;

/// <summary>
/// Represents a command to create a new API key for an identity.
/// </summary>
public class CreateApiKeyCommand : IValidatableObject
{
    public required string DisplayName { get; init; }

    public DateTimeOffset? ExpiresAt { get; init; }

    /// <summary>
    /// Only the display name is checked; ExpiresAt is accepted as given, including past values or
    /// null for no expiry.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // DisplayName is required, so it is never null here, and the regex alone enforces the
        // length and character rules stated in the message.
        if (!ValidationUtils.DisplayNameRegex.IsMatch(DisplayName))
        {
            yield return new ValidationResult("Display Name must be between 2 and 128 characters long and may only contain letters, numbers, spaces, or the following symbols: '-_:.@#()|'. It cannot start or end with a space.");
        }
    }
}
