/*
 * Models whether a stream group has a default stream and which one. Validate ties the flag to the
 * name: enabled needs a name and disabled forbids one. The MemberNotNullWhen attribute lets
 * callers treat StreamName as non-null after IsEnabled reads true.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupDefaultStream : IValidatableObject
{
    [MemberNotNullWhen(returnValue: true, member: nameof(StreamName))]
    public required bool IsEnabled { get; init; }

    public string? StreamName { get; init; }

    /// <summary>
    /// Yields at most one result, because IsEnabled is either true or false. For example, IsEnabled
    /// false with StreamName "s1" yields only the second message.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (IsEnabled && StreamName is null)
        {
            yield return new ValidationResult("Stream name must be provided when default workspace stream group is enabled.");
        }

        if (!IsEnabled && StreamName is not null)
        {
            yield return new ValidationResult("Stream name must not be provided when default stream group is disabled.");
        }
    }

    public static StreamGroupDefaultStream Disabled()
    {
        return new StreamGroupDefaultStream
        {
            IsEnabled = false,
            StreamName = null,
        };
    }

    public static StreamGroupDefaultStream Enabled(string streamName)
    {
        return new StreamGroupDefaultStream
        {
            IsEnabled = true,
            StreamName = streamName,
        };
    }
}
