/*
 * Holds the dedicated device stream buffer setting in two forms: a stored record built by its
 * Disabled and Enabled factories, and an incoming command. The command's Validate requires a size
 * exactly when the buffer is enabled.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

public record DedicatedDeviceStreamBuffer
{
    public required bool IsEnabled { get; init; }

    public int? MaxSizeInMebiBytes { get; init; }

    /// <summary>
    /// Disabled is a property with an expression body, so each read builds a new record; because
    /// records compare by value, these copies are still equal.
    /// </summary>
    public static DedicatedDeviceStreamBuffer Disabled => new() { IsEnabled = false, MaxSizeInMebiBytes = null };

    public static DedicatedDeviceStreamBuffer Enabled(int maxSizeInMebiBytes) => new() { IsEnabled = true, MaxSizeInMebiBytes = maxSizeInMebiBytes };
}

public record DedicatedDeviceStreamBufferCommand : IValidatableObject
{
    [MemberNotNullWhen(true, nameof(MaxSizeInMebiBytes))]
    public required bool IsEnabled { get; init; }

    public int? MaxSizeInMebiBytes { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // The two conditions exclude each other, so at most one result is yielded. For example,
        // IsEnabled true with a null size gives only the first message, and a consistent command
        // yields nothing.
        if (IsEnabled && MaxSizeInMebiBytes is null)
        {
            yield return new ValidationResult("MaxSizeInMebiBytes must be specified when dedicated device stream buffer is enabled.");
        }
        if (!IsEnabled && MaxSizeInMebiBytes is not null)
        {
            yield return new ValidationResult("MaxSizeInMebiBytes must not be specified when dedicated device stream buffer is not enabled.");
        }
    }
}
