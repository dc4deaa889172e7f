/*
 * Builds RoleAssignment values by pairing a role taken from AssetRoles with the subject that
 * receives it. Each nested class mirrors an AssetRoles group. Its methods pass their asset
 * identifiers straight to the matching AssetRoles member, then call ForSubject with the subject
 * and a fixed inheritable flag. The flag is true only for the two Platform roles and false in
 * every other method, so callers cannot choose it. Nothing is stored or cached here, and each call
 * goes through AssetRoles.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

/// <summary>
/// Common role-assignment helpers for contract consumers.
/// </summary>
public static class RoleAssignments
{
    /// <summary>
    /// Platform roles take no asset identifier. They are the only assignments here made with
    /// inheritable set to true, so changing that flag changes every platform grant produced through
    /// these helpers.
    /// </summary>
    public static class Platform
    {
        public static RoleAssignment Owner(SubjectId subjectId)
            => AssetRoles.Platform.Owner.ForSubject(subjectId, inheritable: true);

        public static RoleAssignment Operator(SubjectId subjectId)
            => AssetRoles.Platform.Operator.ForSubject(subjectId, inheritable: true);
    }

    /// <summary>
    /// Workspace roles are keyed by the workspace Guid alone. For example, Reader(w, s) evaluates
    /// AssetRoles.Workspace.Reader(w).ForSubject(s, inheritable: false). Adding a workspace role
    /// here needs a matching AssetRoles.Workspace member to call.
    /// </summary>
    public static class Workspace
    {
        public static RoleAssignment Owner(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.Owner(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Contributor(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.Contributor(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Reader(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.Reader(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment DataFlowsContributor(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.DataFlowsContributor(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment EgressSinkContributor(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.EgressSinkContributor(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment DevicesOperator(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.DevicesOperator(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment FleetConfigurationsContributor(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.FleetConfigurationsContributor(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment AlertingContributor(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.AlertingContributor(workspaceId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment StreamPartitioningContributor(Guid workspaceId, SubjectId subjectId)
            => AssetRoles.Workspace.StreamPartitioningContributor(workspaceId).ForSubject(subjectId, inheritable: false);
    }

    /// <summary>
    /// Fleet configuration roles need both the owning workspace id and the fleet configuration id.
    /// They are passed to AssetRoles in that order.
    /// </summary>
    public static class FleetConfiguration
    {
        public static RoleAssignment Owner(Guid workspaceId, Guid fleetConfigurationId, SubjectId subjectId)
            => AssetRoles.FleetConfiguration.Owner(workspaceId, fleetConfigurationId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Contributor(Guid workspaceId, Guid fleetConfigurationId, SubjectId subjectId)
            => AssetRoles.FleetConfiguration.Contributor(workspaceId, fleetConfigurationId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Reader(Guid workspaceId, Guid fleetConfigurationId, SubjectId subjectId)
            => AssetRoles.FleetConfiguration.Reader(workspaceId, fleetConfigurationId).ForSubject(subjectId, inheritable: false);
    }

    /// <summary>
    /// Stream group roles also take the workspace id first and then the group id.
    /// StreamPartitioningContributor here is scoped to one stream group, unlike the Workspace
    /// method of the same name, which takes only the workspace id.
    /// </summary>
    public static class StreamGroup
    {
        public static RoleAssignment Owner(Guid workspaceId, Guid streamGroupId, SubjectId subjectId)
            => AssetRoles.StreamGroup.Owner(workspaceId, streamGroupId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Contributor(Guid workspaceId, Guid streamGroupId, SubjectId subjectId)
            => AssetRoles.StreamGroup.Contributor(workspaceId, streamGroupId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Reader(Guid workspaceId, Guid streamGroupId, SubjectId subjectId)
            => AssetRoles.StreamGroup.Reader(workspaceId, streamGroupId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment StreamPartitioningContributor(Guid workspaceId, Guid streamGroupId, SubjectId subjectId)
            => AssetRoles.StreamGroup.StreamPartitioningContributor(workspaceId, streamGroupId).ForSubject(subjectId, inheritable: false);
    }

    /// <summary>
    /// Stream roles take three Guids in the order workspace, stream group, stream. All three share
    /// one type, so swapped arguments still compile, and callers must keep this order themselves.
    /// </summary>
    public static class Stream
    {
        public static RoleAssignment Owner(Guid workspaceId, Guid streamGroupId, Guid streamId, SubjectId subjectId)
            => AssetRoles.Stream.Owner(workspaceId, streamGroupId, streamId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Contributor(Guid workspaceId, Guid streamGroupId, Guid streamId, SubjectId subjectId)
            => AssetRoles.Stream.Contributor(workspaceId, streamGroupId, streamId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Reader(Guid workspaceId, Guid streamGroupId, Guid streamId, SubjectId subjectId)
            => AssetRoles.Stream.Reader(workspaceId, streamGroupId, streamId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment StreamPartitioningContributor(Guid workspaceId, Guid streamGroupId, Guid streamId, SubjectId subjectId)
            => AssetRoles.Stream.StreamPartitioningContributor(workspaceId, streamGroupId, streamId).ForSubject(subjectId, inheritable: false);
    }

    /// <summary>
    /// Egress sink roles are scoped by workspace id and sink id. They are separate from
    /// Workspace.EgressSinkContributor, which receives only the workspace id.
    /// </summary>
    public static class EgressSink
    {
        public static RoleAssignment Owner(Guid workspaceId, Guid egressSinkId, SubjectId subjectId)
            => AssetRoles.EgressSink.Owner(workspaceId, egressSinkId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Contributor(Guid workspaceId, Guid egressSinkId, SubjectId subjectId)
            => AssetRoles.EgressSink.Contributor(workspaceId, egressSinkId).ForSubject(subjectId, inheritable: false);

        public static RoleAssignment Reader(Guid workspaceId, Guid egressSinkId, SubjectId subjectId)
            => AssetRoles.EgressSink.Reader(workspaceId, egressSinkId).ForSubject(subjectId, inheritable: false);
    }

    /// <summary>
    /// Here the asset is itself a subject. accountSubjectId is a plain Guid naming the service
    /// account, while the last parameter is the SubjectId that receives the role. The differing
    /// types keep the two from being swapped by accident.
    /// </summary>
    public static class ServiceAccount
    {
        public static RoleAssignment Owner(Guid workspaceId, Guid accountSubjectId, SubjectId ownerSubjectId)
            => AssetRoles.ServiceAccount.Owner(workspaceId, accountSubjectId).ForSubject(ownerSubjectId, inheritable: false);

        public static RoleAssignment Contributor(Guid workspaceId, Guid accountSubjectId, SubjectId contributorSubjectId)
            => AssetRoles.ServiceAccount.Contributor(workspaceId, accountSubjectId).ForSubject(contributorSubjectId, inheritable: false);

        public static RoleAssignment Reader(Guid workspaceId, Guid accountSubjectId, SubjectId readerSubjectId)
            => AssetRoles.ServiceAccount.Reader(workspaceId, accountSubjectId).ForSubject(readerSubjectId, inheritable: false);

    }

    /// <summary>
    /// Device groups offer only the C2dSender role through these helpers. It is scoped by workspace
    /// id and device group id, with inheritable false like every non-platform assignment.
    /// </summary>
    public static class DeviceGroup
    {
        public static RoleAssignment C2dSender(Guid workspaceId, Guid deviceGroupId, SubjectId subjectId)
            => AssetRoles.DeviceGroup.C2dSender(workspaceId, deviceGroupId).ForSubject(subjectId, inheritable: false);
    }
}
