/*
 * Creates one role assignment through the IAM service. It resolves the instance context from the
 * label, resolves the target asset through the shared RBAC helper, parses the subject as a GUID,
 * then sends the assignment and turns the HTTP status into command output. Each check returns
 * early with a bad-parameters response, so no IAM client is created until context, asset and
 * subject are all valid.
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

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Name("create"), Desc("Create role assignment")]
public class RbacCreateRoleAssignmentsCommand : IAsyncHandlingCommand<RbacCreateRoleAssignmentsCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public RbacCreateRoleAssignmentsCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory;
        _contextService = contextService;
    }

    [CommandParameters]
    public class Parameters : RbacSingleAssignmentParameters<Parameters>;

    public async Task<CommandResponse> HandleAsync(
        Parameters parameters,
        CancellationToken cancellationToken)
    {
        // The context is resolved first because both the asset lookup and the IAM client are built
        // from it.
        var resolveResult = _contextService.ResolveContext(parameters.InstanceLabel);
        if (!resolveResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(resolveResult.Error!);
        }

        var context = resolveResult.Value!;

        // A failed asset lookup is reported as a parameter problem, not as a service error.
        var assetResult = await RbacCommandHelper.ResolveAssetAsync(parameters, context, _contextService, _serviceClientFactory, cancellationToken);
        if (!assetResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(assetResult.Error!);
        }

        var asset = assetResult.Value!;
        var assetId = asset.AssetId;

        // The subject is checked only after context and asset resolution succeed, so a value such
        // as "abc" is rejected here and never reaches the IAM client.
        if (!Guid.TryParse(parameters.SubjectId, out var subjectId))
        {
            return CommandResponse.BadParameters<Parameters>("Subject ID must be a valid GUID.");
        }

        // The role is trimmed, so " Reader " is sent as "Reader", and the same trimmed value is
        // echoed in the output.
        var roleAssignmentCommand = new RoleAssignment
        {
            SubjectId = subjectId,
            Role = parameters.Role.Trim(),
            AssetId = assetId
        };

        var iamClient = await _serviceClientFactory.CreateIamClient(context, cancellationToken);

        var response = await iamClient.AssignRoleAsync(roleAssignmentCommand, cancellationToken);

        // Only 200 OK counts as success; any other 2xx status, such as 201 or 204, falls through
        // to the generic error below.
        if (response.StatusCode == System.Net.HttpStatusCode.OK)
        {
            var result = new
            {
                SubjectId = subjectId,
                Role = parameters.Role.Trim(),
                AssetId = assetId,
                Asset = asset.DisplayName,
                Message = "Role assignment created successfully."
            };
            return CommandResponse.Output(result);
        }
        else if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
        {
            // Any 404 is reported as a missing subject, with the parsed GUID in the message.
            return CommandResponse.Error($"Failed to create role assignment: Subject '{subjectId}' not found.");
        }

        // The enum is interpolated by name, so a 403 reads "Status code: Forbidden".
        return CommandResponse.Error($"Failed to create role assignment. Status code: {response.StatusCode}");
    }
}
