/*
 * Shared options and validation for commands that act on a single role assignment, where T is the
 * concrete parameters type so the validator exposes its properties. Validate checks every rule
 * independently, so several errors can be reported together. Whitespace-only values count as
 * unset.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Utils;
using System;
using System.Linq;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

public abstract class RbacSingleAssignmentParameters<T> : ConfigOverwriteParameters, IValidatableParameters<T>
    where T : RbacSingleAssignmentParameters<T>
{
    [Option("subject-id", Description = "ID of the subject to assign the role to.")]
    public required string SubjectId { get; init; }

    [Option("role", Description = "Role to assign.")]
    public required string Role { get; init; }

    [Option("asset-id", Description = "Asset to assign the role for.")]
    public string? AssetId { get; init; }

    [Option("stream-group", Description = "Stream group name or id to assign the role for.")]
    public string? StreamGroup { get; init; }

    [Option("stream", Description = "Stream name or id to assign the role for.")]
    public string? Stream { get; init; }

    [Option("egress-sink", Description = "Egress sink name or id to assign the role for.")]
    public string? EgressSink { get; init; }

    public void Validate(Validator<T> validator)
    {
        // At most one kind of asset specifier may be used, with stream group and stream counting
        // as one kind; for example, asset-id plus stream trips both this check and the
        // stream-group check below.
        if (!string.IsNullOrWhiteSpace(validator.Subject.AssetId))
        {
            validator.None("When asset id is provided, other asset specifiers cannot be set.", p => p.StreamGroup, p => p.Stream, p => p.EgressSink);
        }

        if (!string.IsNullOrWhiteSpace(validator.Subject.StreamGroup) || !string.IsNullOrWhiteSpace(validator.Subject.Stream))
        {
            validator.None("When stream group or stream is provided, other asset specifiers cannot be set.", p => p.AssetId, p => p.EgressSink);
        }

        // A stream on its own is rejected; it is accepted only together with its stream group.
        if (!string.IsNullOrWhiteSpace(validator.Subject.Stream) && string.IsNullOrWhiteSpace(validator.Subject.StreamGroup))
        {
            validator.AddErrorForProperty(p => p.Stream, "Stream can only be specified if stream group is also specified.");
        }

        if (!string.IsNullOrWhiteSpace(validator.Subject.EgressSink))
        {
            validator.None("When egress sink is provided, other asset specifiers cannot be set.", p => p.AssetId, p => p.StreamGroup, p => p.Stream);
        }

        // An empty or whitespace subject ID is not checked here; only a non-blank value that fails
        // Guid.TryParse is reported.
        if (!string.IsNullOrWhiteSpace(validator.Subject.SubjectId) && !Guid.TryParse(validator.Subject.SubjectId, out _))
        {
            validator.AddErrorForProperty(p => p.SubjectId, "Subject ID must be a valid GUID.");
        }

        if (validator.Subject.Role is { } role)
        {
            // The role is trimmed and then compared ignoring case, so a value padded with spaces
            // or typed in different case still matches; the error lists every known role, one per
            // line.
            role = role.Trim();
            var roles = RbacRoles.GetAll();

            if (!roles.Contains(role, StringComparer.OrdinalIgnoreCase))
            {
                validator.AddErrorForProperty(p => p.Role, $"Role '{role}' is not supported. Available roles are:\n\n{string.Join(",\n", roles)}");
            }
        }
    }
}
