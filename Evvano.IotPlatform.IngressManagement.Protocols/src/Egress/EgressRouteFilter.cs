/*
 * Describes an egress route filter whose condition must be present exactly when the filter is
 * enabled, enforced through data-annotation validation.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRouteFilter: IValidatableObject
{
    /// <summary>
    /// Tells nullable analysis that Condition is non-null whenever IsEnabled is true.
    /// </summary>
    [MemberNotNullWhen(true, nameof(Condition))]
    public required bool IsEnabled { get; init; }
    
    public string? Condition { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (IsEnabled && string.IsNullOrWhiteSpace(Condition))
        {
            yield return new ValidationResult("Filter condition must be specified when filter is enabled.");
        }

        // Only null passes here, so a disabled filter with an empty condition still fails.
        if (!IsEnabled && Condition is not null)
        {
            yield return new ValidationResult("Filter condition must not be specified when filter is not enabled.");
        }
    }
}
