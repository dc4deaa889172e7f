/*
 * Request for a time-limited URI to one workspace storage container, with its own duration check.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

public record GetStorageSecureUriCommand: IValidatableObject
{
    public required WorkspaceStorageContainer Container { get; init; }

    public required TimeSpan Duration { get; init; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // The boundary is exclusive: exactly 5 minutes fails, while 5 minutes 1 second passes.
        if(Duration <= TimeSpan.FromMinutes(5))
        {
            yield return new ValidationResult("Duration must be larger than 5 minutes.");
        }
    }
}
