/*
 * Request body for creating a service account. Validation rejects any DisplayName that fails the
 * shared display-name pattern and returns that pattern's error message.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.Iam.Protocols.ServiceAccounts;

public class CreateServiceAccountCommand : IValidatableObject
{
    public required string DisplayName { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (!ValidationUtils.DisplayNameRegex.IsMatch(this.DisplayName))
        {
            yield return new ValidationResult(ValidationUtils.DisplayNameError);
        }
    }
}
