/*
 * Partial update for a service account. A null DisplayName means no change and skips validation,
 * while any given value must match the shared display-name pattern.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.Iam.Protocols.ServiceAccounts;

public class UpdateServiceAccountCommand : IValidatableObject
{
    public string? DisplayName { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (this.DisplayName is not null && !ValidationUtils.DisplayNameRegex.IsMatch(this.DisplayName))
        {
            yield return new ValidationResult(ValidationUtils.DisplayNameError);
        }
    }
}
