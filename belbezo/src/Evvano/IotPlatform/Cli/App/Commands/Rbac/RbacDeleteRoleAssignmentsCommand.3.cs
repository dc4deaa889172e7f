/*
 * Revokes one role assignment through the IAM service, in the same order as the create command. It
 * resolves the context, then the asset, then the subject GUID, and only then creates the IAM
 * client and sends the revocation. Every validation failure returns a bad-parameters response
 * before any IAM call. Success is recognised only by 204 No Content, and any other status becomes
 * an error that names the status.
 */
using System.CommandLine;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using System;
using Evvano.IotPlatform.Iam.Sdk;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Zenbedex.System.CommandLine.Output;

using Microsoft.Extensions.Logging;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Name("delete"), Desc("Delete role assignment")]
public class RbacDeleteRoleAssignmentsCommand : IAsyncHandlingCommand<RbacDeleteRoleAssignmentsCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    /// <summary>
    /// The logger is used only to trace the resolved asset ID at debug level.
    /// </summary>
    private readonly ILogger<RbacDeleteRoleAssignmentsCommand> _logger;

    public RbacDeleteRoleAssignmentsCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService,
        ILogger<RbacDeleteRoleAssignmentsCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory;
        _contextService = contextService;
        _logger = logger;
    }

    [CommandParameters]
    public class Parameters : RbacSingleAssignmentParameters<Parameters>;

    public async Task<CommandResponse> HandleAsync(
        Parameters parameters,
        CancellationToken cancellationToken)
    {
        var resolveResult = _contextService.ResolveContext(parameters.InstanceLabel);
        if (!resolveResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(resolveResult.Error!);
        }

        var context = resolveResult.Value!;

        var assetResult = await RbacCommandHelper.ResolveAssetAsync(parameters, context, _contextService, _serviceClientFactory, cancellationToken);
        if (!assetResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(assetResult.Error!);
        }

        var asset = assetResult.Value!;
        var assetId = asset.AssetId;

        // This is logged before the subject is validated, so it still appears when the subject
        // then fails to parse.
        _logger.LogDebug("Resolved asset ID: {AssetId}", assetId);

        if (!Guid.TryParse(parameters.SubjectId, out var subjectId))
        {
            return CommandResponse.BadParameters<Parameters>("Subject ID must be a valid GUID.");
        }

        // The revocation sends the same RoleAssignment shape as the create command, with the role
        // trimmed so surrounding spaces do not affect the match.
        var roleAssignmentCommand = new RoleAssignment
        {
            SubjectId = subjectId,
            Role = parameters.Role.Trim(),
            AssetId = assetId
        };

        var iamClient = await _serviceClientFactory.CreateIamClient(context, cancellationToken);

        // The call is made once, with no retry, and its status code alone decides the outcome.
        var response = await iamClient.RevokeRoleAsync(roleAssignmentCommand, cancellationToken);

        // Only 204 counts as success; a 200 or a 404 is reported through the generic error below.
        if (response.StatusCode == System.Net.HttpStatusCode.NoContent)
        {
            var result = new
            {
                SubjectId = subjectId,
                Role = parameters.Role.Trim(),
                AssetId = assetId,
                Asset = asset.DisplayName,
                Message = "Role assignment deleted successfully."
            };
            return CommandResponse.Output(result);
        }

        // There is no special case for a missing subject here; for example, a 404 reads "Status
        // code: NotFound".
        return CommandResponse.Error($"Failed to delete role assignment. Status code: {response.StatusCode}");
    }
}
