/*
 * Fetches role assignments, either for one stream group, stream or egress sink or for everything,
 * then filters them in memory by subject, subject type and role and prints JSON. Each assignment
 * is wrapped together with one shared GroupByV2 lookup. The result is printed either as a flat
 * list or nested by up to three group-by properties: chainExpressions turns the chosen properties
 * into a linked Select chain, and acceptor walks that chain recursively.
 */
using Zenbedex.DataPlatform.Sdk.Core.Exceptions;
using Zenbedex.DataPlatform.Sdk.Core.Logging;
using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Commands.Common;
using Evvano.IotPlatform.Cli.Telemetry;
using Evvano.IotPlatform.Sdk.Common.Json;
using Evvano.IotPlatform.Sdk.Exceptions;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Contracts.AccessManagement;
using System.CommandLine.Invocation;
using System.Security.Cryptography;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

internal class RbacListRoleAssignmentsCommand : IAppAsyncTaskCommand<InvocationContext>
{
    public enum SubjectType
    {
        User,
        Service,
    }

    public enum GroupBy
    {
        Subject,
        SubjectType,
        Asset,
        Role,
    }

    public class Parameters
    {
        [Option("--subject", "Filter by subject (id, email or display name). Display name is tested as a substring.")]
        public string? Subject { get; init; }

        [Option("--subject-type", "Filter by subject type.")]
        public SubjectType? SubjectType { get; init; }

        [Option("--role", "Filter by role name")]
        public string? Role { get; init; }

        [Option("--stream-group", "Filter by stream group id or name.")]
        public string? StreamGroup { get; init; }

        [Option("--stream", "Filter by stream id or name.")]
        public string? Stream { get; init; }

        [Option("--egress-sink", "Filter by egress sink id or name.")]
        public string? EgressSink { get; init; }

        [Option("--group-by", "Group role assignments by specified property or multiple properties hierarchically (up to 3). By default, role assigments are grouped by asset.", MaximumNumberOfValues = 3)]
        public GroupBy[]? GroupBy { get; init; }

        [Option("--instance-label", "Label for IoT Platform instance", Aliases = new[] { "-i" })]
        public string? InstanceLabel { get; init; }

        [Option("--workspace", "Workspace ID / Name", Aliases = new[] { "-w" })]
        public string? Workspace { get; init; }
    }

    public async Task InvokeAsync(InvocationContext commandContext, Parameters parameters, Api api, [ServiceBinding] EvvanoCliTelemetryConfig? telemetryConfig, [ServiceBinding] ILogger logger)
    {
        // These sets start empty and become id-keyed lookups for GroupByV2 below; an id gets an
        // entry there only if it is added to a set first.
        var uniqueStreamGroups = new HashSet<int>();
        var uniqueStreams = new HashSet<int>();
        var uniqueSinks = new HashSet<int>();

        List<RoleAssignmentVO> roleAssignmentsV2;
        // Scope options are checked in a fixed order: stream group, then stream, then egress sink.
        // If several are given, only the first wins. If none is given, every assignment the client
        // lists is fetched.
        if (parameters.StreamGroup is not null)
        {
            // The option accepts an id or a name, so it is resolved to an entity first; the
            // role-assignment call takes its Id.
            var streamGroup = await api.ResolveStreamGroupAsync(parameters.StreamGroup);
            roleAssignmentsV2 = await api.Client.GetStreamGroupRoleAssignmentsAsync(streamGroup.Id);
        }
        else if (parameters.Stream is not null)
        {
            var stream = await api.ResolveStreamAsync(parameters.Stream);
            roleAssignmentsV2 = await api.Client.GetStreamRoleAssignmentsAsync(stream.Id);
        }
        else if (parameters.EgressSink is not null)
        {
            var sink = await api.ResolveSinkAsync(parameters.EgressSink);
            roleAssignmentsV2 = await api.Client.GetSinkRoleAssignmentsAsync(sink.Id);
        }
        else
        {
            roleAssignmentsV2 = await api.Client.ListRoleAssignmentsV2Async();
        }

        var groupByV2 = new GroupByV2(
            uniqueStreamGroups.ToDictionary(x => x, x => api.Client.GetStreamGroupAsync(x)),
            uniqueStreams.ToDictionary(x => x, x => api.Client.GetStreamAsync(x)),
            uniqueSinks.ToDictionary(x => x, x =>
            {
                return api.GetSinkResolver().GetSinkProperties(x);
            }) ?? []);

        // Every wrapper gets the same GroupByV2 instance, so they all share one set of lookups.
        var rolesAssignmentVOMap = roleAssignmentsV2.Select(x => new RoleAssignmentVOV2(x, groupByV2)).ToList();

        string? subject = parameters.Subject;
        // The filters are ANDed, and an unset filter passes everything. Subject is a
        // case-insensitive substring test on id, e-mail and name, and a missing e-mail or name
        // counts as no match. Subject type compares the enum name, such as User, with Type using
        // exact string equality, so case matters. Role must equal the role name exactly.
        var filteredVisualObjects = rolesAssignmentVOMap.Where(x =>
            (subject is null ||
                x.Subject.Id.Contains(subject, StringComparison.OrdinalIgnoreCase) ||
                x.Subject.Email?.Contains(subject, StringComparison.OrdinalIgnoreCase) == true ||
                x.Subject.Name?.Contains(subject, StringComparison.OrdinalIgnoreCase) == true) &&
            (parameters.SubjectType is not { } subjectType || x.Subject switch
            {
                { Type: var actualType } when actualType == subjectType.ToString() => true,
                { Type: _ } => false
            }) &&
            (parameters.Role is not { } role || x.Role.Name == role)).ToList();

        // Grouping runs only when at least one --group-by value is given, so chainExpressions
        // never reaches its throwing branch.
        if (parameters.GroupBy is { Length: > 0 } groupBys)
        {
            // Each level groups by the current node's property and emits, for each group, the key,
            // its count and the result of recursing with Next. At the last level Next is null, so
            // only the discard arm matches, and it returns the assignments sorted by subject id,
            // asset id and role name. For example, Role then Subject gives roles by name, each
            // holding subjects by type then e-mail or name. Results are dynamic because every
            // level builds a different anonymous type.
            static dynamic acceptor(IEnumerable<RoleAssignmentVOV2> seq, Select<RoleAssignmentVOV2> select)
            {
                return select switch
                {
                    { Property: GroupBy.Subject } => seq.GroupBy(x => x.Subject).Select(y => new { element = (dynamic)y.Key, nested = acceptor(y, select.Next!), count = y.Count(), }).OrderBy(x => x.element.Type).ThenBy(y => y.element.Email ?? y.element.Name).ToList(),
                    { Property: GroupBy.SubjectType } => seq.GroupBy(x => x.Subject.Type).Select(y => new { element = (dynamic)new { type = y.Key }, nested = acceptor(y, select.Next!), count = y.Count(), }).OrderBy(x => x.element!.type).ToList(),
                    { Property: GroupBy.Asset } => seq.GroupBy(x => x.Asset).Select(y => new { element = (dynamic)y.Key, nested = acceptor(y, select.Next!), count = y.Count(), }).OrderBy(x => x.element.Type).ThenBy(x => x.element.Id).ToList(),
                    { Property: GroupBy.Role } => seq.GroupBy(x => x.Role).Select(y => new { element = (dynamic)y.Key, nested = acceptor(y, select.Next!), count = y.Count(), }).OrderBy(x => x.element.Name).ToList(),
                    _ => seq.OrderBy(x => x.Subject.Id).ThenBy(x => x.Asset.Id).ThenBy(x => x.Role.Name).ToList(),
                };
            }

            // Links the span front to back: [Role, Subject] becomes a Role node whose Next is a
            // Subject node. The option allows at most three values, so the recursion is at most
            // three deep.
            Select<RoleAssignmentVOV2> chainExpressions(ReadOnlySpan<GroupBy> groupBys)
            {
                return groupBys switch
                {
                    { Length: 1 } arr => new() { Property = arr[0] },
                    { Length: > 1 } arr => new() { Property = arr[0], Next = chainExpressions(arr[1..]) },
                    _ => throw new InvalidOperationException("At least one group by property is required."),
                };
            }

            commandContext.Console.Json(acceptor(filteredVisualObjects, chainExpressions(groupBys)));
        }
        else
        {
            // Without grouping, the filtered list is printed in the order the client returned it.
            commandContext.Console.Json(filteredVisualObjects);
        }
    }
}
