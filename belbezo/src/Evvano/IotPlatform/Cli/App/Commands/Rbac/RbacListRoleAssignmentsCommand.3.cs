/*
 * Lists one workspace's role assignments as flat output records, optionally filtered and sorted.
 * HandleAsync resolves the instance and workspace context, fetches every assignment from the IAM
 * client, and fetches the workspace's data flows snapshot so that asset ids can be matched and
 * shown by name. Each filter applies only when its option is non-blank, and an assignment must
 * pass every applied filter. When group-by keys are given, the surviving assignments are sorted by
 * them before each one is flattened into an anonymous record. Validation rejects a role name that
 * is not among the known roles.
 */
using System.CommandLine;
using System.Linq.Expressions;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Evvano.Authorization.Protocols.Schema;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Evvano.IotPlatform.Iam.Sdk;
using Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;
using Evvano.IotPlatform.IngressManagement.Sdk;
using Evvano.ServiceSdk;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Name("list")]
[Desc("List role assignments")]
public class RbacListRoleAssignmentsCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<RbacListRoleAssignmentsCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory;
    private readonly ContextService _contextService = contextService;

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // The context supplies the workspace id and the clients; if resolution fails, its error is
        // returned as a bad-parameters response and no service is called.
        var contextResult = await _contextService.ResolveContextAsync(
            parameters.InstanceLabel,
            parameters.Workspace,
            cancellationToken);

        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(
                contextResult.Error);
        }

        var context = contextResult.Value;

        IamClient iamClient = await _serviceClientFactory.CreateIamClient(context, cancellationToken);
        var iamResponse = await iamClient.ListRoleAssignmentsForWorkspaceAsync(context.WorkspaceId, cancellationToken);

        // The snapshot is needed only when a stream group, stream or egress sink filter is set,
        // because those filters may match by name. Only then is it required, so a forbidden
        // response fails the command instead of quietly leaving name matching without data.
        WorkspaceSnapshot? workspaceSnapshot = await GetWorkspaceSnapshotAsync(context, isRequired: FiltersByDataFlowsAsset(parameters), cancellationToken);

        var records = new List<object>();
        // Where is lazy, so the filters run when the sequence is sorted or enumerated below, not
        // on this line.
        var roleAssignments = iamResponse.Value.Where(ra => FilterRoleAssignments(ra, parameters, workspaceSnapshot));
        if (parameters.GroupBy is not null)
        {
            roleAssignments = GroupRoleAssignments(roleAssignments, parameters.GroupBy);
        }

        foreach (var ra in roleAssignments)
        {
            // The snapshot may be null here when it was optional and access was forbidden.
            var assetName = RbacCommandHelper.GetAssetDisplayName(workspaceSnapshot, ra.AssetId);

            var raRecord = new
            {
                SubjectDisplayName = ra.SubjectDisplayName,
                SubjectType = ra.SubjectType,
                SubjectEmail = ra.SubjectEmail ?? string.Empty,
                SubjectId = ra.SubjectId,
                AssetName = assetName,
                Role = ra.Role,
            };
            records.Add(raRecord);
        }

        return CommandResponse.Output(
            records);
    }

    /// <summary>
    /// Returns null only for a forbidden response while the snapshot is optional; other failures,
    /// and any failure creating the client, propagate.
    /// </summary>
    private async Task<WorkspaceSnapshot?> GetWorkspaceSnapshotAsync(CommandContextWithWorkspace context, bool isRequired, CancellationToken cancellationToken)
    {
        IngressManagementClientForWorkspace ingressManagementClient = await _serviceClientFactory.CreateIngressManagementAsync(context, cancellationToken);

        try
        {
            var assetSnapshot = await ingressManagementClient.GetDataFlowsSnapshotAsync(cancellationToken);
            return assetSnapshot.Value!;
        }
        catch (PlatformRequestFailedException ex) when (ex.StatusCode == System.Net.HttpStatusCode.Forbidden && !isRequired)
        {
            return null;
        }
    }

    /// <summary>
    /// True when any of the three data-flow options holds a non-blank value, which is what makes
    /// the snapshot required.
    /// </summary>
    private static bool FiltersByDataFlowsAsset(Parameters parameters)
    {
        return !string.IsNullOrWhiteSpace(parameters.StreamGroup) ||
               !string.IsNullOrWhiteSpace(parameters.Stream) ||
               !string.IsNullOrWhiteSpace(parameters.EgressSink);
    }

    /// <summary>
    /// Each text search is trimmed, and a blank value counts as no filter. Filters run in order,
    /// and the first one that fails rejects the assignment. Example: --role " reader " trims to
    /// "reader" and matches an assignment whose role is "Reader".
    /// </summary>
    private static bool FilterRoleAssignments(RoleAssignmentWithSubjectInfo roleAssignment, Parameters parameters, WorkspaceSnapshot? workspaceSnapshot)
    {
        var subjectSearch = parameters.Subject?.Trim();
        if (!string.IsNullOrWhiteSpace(subjectSearch))
        {
            if (!IsSubjectMatch(roleAssignment, subjectSearch))
            {
                return false;
            }
        }

        var roleSearch = parameters.Role?.Trim();
        if (!string.IsNullOrWhiteSpace(roleSearch))
        {
            if (!roleAssignment.Role.Equals(roleSearch, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
        }

        // The enum name (User or Service) is compared with the subject type string, ignoring case;
        // an assignment whose subject type is unknown (null) doesn't match.
        var subjectTypeSearch = parameters.SubjectType?.ToString();
        if (!string.IsNullOrWhiteSpace(subjectTypeSearch))
        {
            if (!string.Equals(roleAssignment.SubjectType, subjectTypeSearch, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
        }

        // Asset filters test the parsed asset id first and fall back to the snapshot name, so a
        // null snapshot leaves only id matching.
        var streamGroupSearch = parameters.StreamGroup?.Trim();
        if (!string.IsNullOrWhiteSpace(streamGroupSearch))
        {
            if (!IsStreamGroupMatch(roleAssignment, streamGroupSearch, workspaceSnapshot))
            {
                return false;
            }
        }

        var streamSearch = parameters.Stream?.Trim();
        if (!string.IsNullOrWhiteSpace(streamSearch))
        {
            if (!IsStreamMatch(roleAssignment, streamSearch, workspaceSnapshot))
                return false;
        }

        var egressSinkSearch = parameters.EgressSink?.Trim();
        if (!string.IsNullOrWhiteSpace(egressSinkSearch))
        {
            if (!IsEgressSinkMatch(roleAssignment, egressSinkSearch, workspaceSnapshot))
                return false;
        }

        return true;
    }

    /// <summary>
    /// An assignment matches if its asset is the stream group itself or a stream inside it, since a
    /// stream asset id also yields its group id. Example: searching a group's name matches both the
    /// group's assignment and those on each of its streams. Any other asset kind never matches.
    /// </summary>
    private static bool IsStreamGroupMatch(RoleAssignmentWithSubjectInfo roleAssigment, string streamGroupSearch, WorkspaceSnapshot? workspaceSnapshot)
    {
        if (!AssetIds.StreamGroup.TryParse(roleAssigment.AssetId, out _, out var streamGroupId))
        {
            if (!AssetIds.Stream.TryParse(roleAssigment.AssetId, out _, out var streamGroupIdOfStream, out _))
            {
                return false;
            }
            else
            {
                streamGroupId = streamGroupIdOfStream;
            }
        }

        // The parsed id is compared in its string form, ignoring case, with the whole search text.
        if (streamGroupId.ToString().Equals(streamGroupSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // The name is looked up by the parsed group id, so a group missing from the snapshot can
        // match only by id.
        var eventHubSnapshot = workspaceSnapshot?.StreamGroups.FirstOrDefault(sg => sg.Id == streamGroupId);

        if (eventHubSnapshot is not null && eventHubSnapshot.Name.Equals(streamGroupSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only stream assets can match. The parsed group id is needed because the snapshot lists
    /// streams within their groups.
    /// </summary>
    private static bool IsStreamMatch(RoleAssignmentWithSubjectInfo roleAssignment, string streamSearch, WorkspaceSnapshot? workspaceSnapshot)
    {
        if (!AssetIds.Stream.TryParse(roleAssignment.AssetId, out _, out var streamGroupId, out var streamId))
        {
            return false;
        }

        if (streamId.ToString().Equals(streamSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        var eventHubSnapshot = workspaceSnapshot?.StreamGroups.FirstOrDefault(sg => sg.Id == streamGroupId);
        // A stream is found only inside the group named by its own asset id.
        var streamSnapshot = eventHubSnapshot?.Streams.FirstOrDefault(s => s.Id == streamId);

        if (streamSnapshot is not null && streamSnapshot.Name.Equals(streamSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only egress sink assets can match, first by id and then by name from the snapshot.
    /// </summary>
    private static bool IsEgressSinkMatch(RoleAssignmentWithSubjectInfo roleAssignment, string egressSinkSearch, WorkspaceSnapshot? workspaceSnapshot)
    {
        if (!AssetIds.EgressSink.TryParse(roleAssignment.AssetId, out _, out var egressSinkId))
        {
            return false;
        }

        if (egressSinkId.ToString().Equals(egressSinkSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        var egressSinkSnapshot = workspaceSnapshot?.EgressSinks.FirstOrDefault(es => es.Id == egressSinkId);

        if (egressSinkSnapshot is not null && egressSinkSnapshot.Name.Equals(egressSinkSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks run in order and the first hit wins, so an id match never consults email or display
    /// name. Blank email or display name is skipped.
    /// </summary>
    private static bool IsSubjectMatch(RoleAssignmentWithSubjectInfo roleAssigment, string subjectSearch)
    {
        // The subject id must match whole in "D" format (hyphenated, no braces), ignoring case,
        // while email and display name match as case-insensitive substrings.
        if (roleAssigment.SubjectId.ToString("D").Equals(subjectSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        else if (!string.IsNullOrWhiteSpace(roleAssigment.SubjectEmail) &&
            roleAssigment.SubjectEmail.Contains(subjectSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        else if (!string.IsNullOrWhiteSpace(roleAssigment.SubjectDisplayName) &&
            roleAssigment.SubjectDisplayName.Contains(subjectSearch, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sorts without grouping: the first key uses OrderBy and each later key ThenBy, so the array
    /// order sets the priority. Example: [Role, Subject] orders by role, then by subject id within
    /// each role. The result stays a flat sequence.
    /// </summary>
    private static IOrderedEnumerable<RoleAssignmentWithSubjectInfo> GroupRoleAssignments(IEnumerable<RoleAssignmentWithSubjectInfo> enumerable, GroupBy[] groupBy)
    {
        IOrderedEnumerable<RoleAssignmentWithSubjectInfo>? orderedEnumerable = null;
        foreach (var group in groupBy)
        {
            if (orderedEnumerable is null)
            {
                orderedEnumerable = group switch
                {
                    GroupBy.Subject => enumerable.OrderBy(ra => ra.SubjectId),
                    GroupBy.SubjectType => enumerable.OrderBy(ra => ra.SubjectType),
                    GroupBy.Asset => enumerable.OrderBy(ra => ra.AssetId),
                    GroupBy.Role => enumerable.OrderBy(ra => ra.Role),
                };
            }
            else
            {
                orderedEnumerable = group switch
                {
                    GroupBy.Subject => orderedEnumerable.ThenBy(ra => ra.SubjectId),
                    GroupBy.SubjectType => orderedEnumerable.ThenBy(ra => ra.SubjectType),
                    GroupBy.Asset => orderedEnumerable.ThenBy(ra => ra.AssetId),
                    GroupBy.Role => orderedEnumerable.ThenBy(ra => ra.Role),
                };
            }
        }

        // Ensures default sort by assetId for consistency
        return orderedEnumerable ?? enumerable.OrderBy(ra => ra.AssetId);
    }

    /// <summary>
    /// InstanceLabel and Workspace, which HandleAsync uses to resolve the context, come from the
    /// base class.
    /// </summary>
    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters, IValidatableParameters<Parameters>
    {
        /// <summary>
        /// Matched by IsSubjectMatch: a whole id, or a substring of email or display name.
        /// </summary>
        [Option("subject", Description = "Filter by subject (id, email or display name). Display name is tested as a substring.")]
        public string? Subject { get; init; }

        [Option("subject-type", Description = "Filter by subject type.")]
        public SubjectType? SubjectType { get; init; }

        [Option("role", Description = "Filter by role name")]
        public string? Role { get; init; }

        /// <summary>
        /// Matched by IsStreamGroupMatch: a group's assignments and those on its streams both
        /// match.
        /// </summary>
        [Option("stream-group", Description = "Filter by stream group id or name.")]
        public string? StreamGroup { get; init; }

        [Option("stream", Description = "Filter by stream id or name.")]
        public string? Stream { get; init; }

        [Option("egress-sink", Description = "Filter by egress sink id or name.")]
        public string? EgressSink { get; init; }

        /// <summary>
        /// MaxArity caps the keys at three; their order sets the sort priority in
        /// GroupRoleAssignments.
        /// </summary>
        [Option("group-by", Description = "Group role assignments by specified property or multiple properties hierarchically (up to 3). By default, role assigments are grouped by asset.", MaxArity = 3)]
        public GroupBy[]? GroupBy { get; init; }

        /// <summary>
        /// Only the role option is validated. The trimmed value is checked whenever it is not null,
        /// so a whitespace-only role trims to an empty string and is still tested against the known
        /// roles. The error lists every supported role, one per line.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            var roleSearch = validator.Subject.Role?.Trim();
            if (roleSearch is not null)
            {
                var allRoles = RbacRoles.GetAll();
                if (!allRoles.Contains(roleSearch, StringComparer.OrdinalIgnoreCase))
                {
                    validator.AddErrorForProperty(p => p.Role,
                        $"Role '{roleSearch}' is not supported. " +
                        $"Available roles are:\n\n{string.Join(",\n", allRoles)}");
                }
            }
        }
    }

    /// <summary>
    /// The member name is compared as text, ignoring case, with each assignment's subject type
    /// string.
    /// </summary>
    public enum SubjectType
    {
        User,
        Service
    }

    /// <summary>
    /// Each member selects one sort key in GroupRoleAssignments: subject id, subject type, asset id
    /// or role.
    /// </summary>
    public enum GroupBy
    {
        Subject,
        SubjectType,
        Asset,
        Role
    }
}
