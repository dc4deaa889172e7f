/*
 * Models message packaging, whose batches are limited by an interval and a size, as a stored
 * record and an incoming command. The command's Validate requires both limits when enabled and
 * rejects either limit when disabled, reporting each problem as its own result.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

public record MessagePackaging
{
    public required bool IsEnabled { get; init; }

    public TimeSpan? MaxBatchInterval { get; init; }
    public int? MaxBatchSizeInMebiBytes { get; init; }

    public static MessagePackaging Disabled => new() { IsEnabled = false, MaxBatchInterval = null, MaxBatchSizeInMebiBytes = null };

    /// <summary>
    /// Enabled takes both limits together, so this factory never produces a record that has only
    /// one of them.
    /// </summary>
    public static MessagePackaging Enabled(TimeSpan maxBatchInterval, int maxBatchSizeInMebiBytes) => new()
    {
        IsEnabled = true,
        MaxBatchInterval = maxBatchInterval,
        MaxBatchSizeInMebiBytes = maxBatchSizeInMebiBytes
    };
}

public record MessagePackagingCommand : IValidatableObject
{
    /// <summary>
    /// One attribute covers both limits, which matches Validate requiring each of them whenever
    /// IsEnabled is true.
    /// </summary>
    [MemberNotNullWhen(true, nameof(MaxBatchInterval), nameof(MaxBatchSizeInMebiBytes))]
    public required bool IsEnabled { get; init; }

    public TimeSpan? MaxBatchInterval { get; init; }
    public int? MaxBatchSizeInMebiBytes { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // The two enabled checks run independently, so a command that is enabled with neither
        // limit yields two results.
        if (IsEnabled && MaxBatchInterval is null)
        {
            yield return new ValidationResult("MaxBatchInterval must be specified when message packaging is enabled.");
        }
        if (IsEnabled && MaxBatchSizeInMebiBytes is null)
        {
            yield return new ValidationResult("MaxBatchSizeInMebiBytes must be specified when message packaging is enabled.");
        }
        // When disabled, either limit being set yields one combined result. For example, setting
        // only MaxBatchInterval gives a single message.
        if (!IsEnabled && (MaxBatchInterval is not null || MaxBatchSizeInMebiBytes is not null))
        {
            yield return new ValidationResult("MaxBatchInterval and MaxBatchSizeInMebiBytes must not be specified when message packaging is not enabled.");
        }
    }
}
