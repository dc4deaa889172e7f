/*
 * Models an on/off partition key pattern and, through IValidatableObject, reports an error unless
 * a pattern is given exactly when enabled.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;

public record PartitionKeyPatternConfig : IValidatableObject
{
    /// <summary>
    /// Lets the compiler treat Pattern as non-null after IsEnabled is checked true; Validate is
    /// what enforces this at runtime.
    /// </summary>
    [MemberNotNullWhen(true, nameof(Pattern))]
    public required bool IsEnabled { get; init; }

    public string? Pattern { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // A whitespace-only pattern such as "  " also fails here.
        if (IsEnabled && string.IsNullOrWhiteSpace(Pattern))
        {
            yield return new ValidationResult("Pattern must be specified when partition key pattern is enabled.");
        }

        // Only null counts as absent, so an empty string still fails when disabled.
        if (!IsEnabled && Pattern is not null)
        {
            yield return new ValidationResult("Pattern must not be specified when partition key pattern is not enabled.");
        }
    }

    public static PartitionKeyPatternConfig Enabled(string pattern)
    {
        return new PartitionKeyPatternConfig { IsEnabled = true, Pattern = pattern };
    }

    public static PartitionKeyPatternConfig Disabled { get; } = new PartitionKeyPatternConfig { IsEnabled = false, Pattern = null };
}
