/*
 * Request saying which storage a stream group should use. Validation requires exactly one of the
 * three options to be chosen.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupStorageCommand : IValidatableObject
{
    public bool? UseWorkspaceStorage { get; init; }

    public StreamStorageConfigCommand? Custom { get; init; }

    public bool? NoStorage { get; init; }

    /// <summary>
    /// A false flag counts the same as null. So UseWorkspaceStorage false with Custom set counts 1
    /// and passes. All options null or false counts 0 and fails.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        int specifiedOptions = 0;

        if (UseWorkspaceStorage is true)
        {
            specifiedOptions++;
        }

        if (Custom is not null)
        {
            specifiedOptions++;
        }

        if (NoStorage is true)
        {
            specifiedOptions++;
        }

        // The two checks exclude each other, so at most one message is yielded.
        if (specifiedOptions > 1)
        {
            yield return new ValidationResult("Only one storage option can be specified.");
        }

        if (specifiedOptions == 0)
        {

            yield return new ValidationResult("Storage must be specified: workspace storage, custom storage, or no storage.");
        }
    }
}
