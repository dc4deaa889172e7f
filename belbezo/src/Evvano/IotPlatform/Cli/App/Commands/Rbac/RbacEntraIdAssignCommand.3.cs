/*
 * Assigns Microsoft Entra ID principals to the instance's platform application role. It reads the
 * platform app object ID from the instance metadata and wraps the authentication service in an
 * EntraIdService. It then turns e-mails into object IDs and object IDs into display names, and
 * assigns each resulting principal in turn. A failed lookup aborts the whole command before any
 * assignment, but a failed assignment is recorded in the output and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Accounts;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Zenbedex.System.CommandLine.Output;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Name("assign"), Desc("Assign principals to the Microsoft Entra ID application role required to access the platform.")]
public class RbacEntraIdAssignCommand : IAsyncHandlingCommand<RbacEntraIdAssignCommand.Parameters>
{
    private readonly IAuthenticationService _authenticationService;
    private readonly ContextService _contextService;

    public RbacEntraIdAssignCommand(
        IAuthenticationService authenticationService,
        ContextService contextService)
    {
        _authenticationService = authenticationService;
        _contextService = contextService;
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters, IValidatableParameters<Parameters>
    {
        [Option("email", Description = "One or more user e-mail addresses to assign.")]
        public string[]? Emails { get; init; }

        [Option("object-id", Description = "One or more principal object IDs to assign.")]
        public Guid[]? ObjectIds { get; init; }

        public void Validate(Validator<Parameters> validator)
        {
            // A null array and an empty array both count as absent, so only omitting both options
            // produces the single validation error.
            bool hasEmails = validator.Subject.Emails != null && validator.Subject.Emails.Length > 0;
            bool hasObjectIds = validator.Subject.ObjectIds != null && validator.Subject.ObjectIds.Length > 0;

            if (!hasEmails && !hasObjectIds)
            {
                validator.AddError("Either --email or --object-id must be specified.");
            }
        }
    }

    public async Task<CommandResponse> HandleAsync(
        Parameters parameters,
        CancellationToken cancellationToken)
    {
        var result = _contextService.ResolveContext(parameters.InstanceLabel);
        if (!result.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(result.Error!);
        }

        var context = result.Value!;

        // A null EntraId section and a blank or whitespace ID both end the command here, before
        // Entra ID is contacted.
        if (string.IsNullOrWhiteSpace(context.Instance.Metadata.EntraId?.PlatformAppObjectId))
        {
            return CommandResponse.Error("The instance does not have a Microsoft Entra ID Platform Application configured.");
        }

        // The blank check above guarantees EntraId is non-null here, and this one app object ID is
        // used for every assignment.
        var appObjectId = Guid.Parse(context.Instance.Metadata.EntraId.PlatformAppObjectId);
        var entraId = new EntraIdService(_authenticationService);

        // E-mail principals are added before object-ID principals. The list does no
        // de-duplication, so a principal returned by both lookups is processed twice.
        var principals = new List<(string displayName, Guid objectId)>();

        if (parameters.Emails != null && parameters.Emails.Length > 0)
        {
            // If this lookup reports failure, its message is returned and nothing is assigned.
            var lookup = await entraId.ResolveObjectIdsByEmailAsync(context, parameters.Emails, cancellationToken);
            if (!lookup.IsSuccess)
            {
                return CommandResponse.Error(lookup.ErrorMessage!);
            }
            principals.AddRange(lookup.Principals);
        }

        if (parameters.ObjectIds != null && parameters.ObjectIds.Length > 0)
        {
            // This lookup runs only after any e-mail lookup has succeeded, and its failure also
            // stops the command before any assignments are made.
            var lookup = await entraId.ResolveDisplayNamesByObjectIdAsync(context, parameters.ObjectIds, cancellationToken);
            if (!lookup.IsSuccess)
            {
                return CommandResponse.Error(lookup.ErrorMessage!);
            }
            principals.AddRange(lookup.Principals);
        }

        var results = new List<object>();

        // Assignments are awaited one after another, so the results keep the order of the
        // principals list.
        foreach (var (displayName, objectId) in principals)
        {
            var (success, errorMessage) = await entraId.AssignAppRoleAsync(context, appObjectId, objectId, cancellationToken);
            // Status holds the boolean outcome. The service's error message is shown only when the
            // assignment failed.
            results.Add(new
            {
                Principal = displayName,
                ObjectId = objectId,
                Status = success,
                Message = success ? "Entra ID app role assigned successfully." : errorMessage
            });
        }

        // The whole list is returned as normal output even when some assignments failed, so
        // callers must check each Status.
        return CommandResponse.Output(results);
    }
}
