using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.Iam.Protocols.ApiKeys;

/// <summary>
/// Represents a command to update an existing API key for an identity.
/// </summary>

public class UpdateApiKeyCommand : IValidatableObject
{
    public string? DisplayName { get; init; }

    /// <summary>
    /// A null DisplayName means the name is left unchanged, so it is not validated; any supplied
    /// value must pass the same rule as on create.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (DisplayName is not null && !ValidationUtils.DisplayNameRegex.IsMatch(DisplayName))
        {
            yield return new ValidationResult("Display Name must be between 2 and 128 characters long and may only contain letters, numbers, spaces, or the following symbols: '-_:.@#()|'. It cannot start or end with a space.");
        }
    }
}
