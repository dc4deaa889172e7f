/*
 * Pairs each role definition from Roles with a concrete asset id, giving an AssetRole that ties
 * that role to one asset. Each method formats its ids with the matching AssetIds formatter and
 * passes the result to ForAsset. The nested classes use the same asset kinds and argument orders
 * as in AssetPermissions. Only the two Platform properties are stored; everything else is computed
 * per call.
 */
namespace Evvano.Authorization.Protocols.Schema;

using Evvano.Authorization.Protocols.Models;

public static class AssetRoles
{
    public static class Platform
    {
        /// <summary>
        /// Both platform roles are set once during type initialization and use AssetIds.Platform as
        /// it is, so every read returns the same instance, as with
        /// AssetPermissions.Platform.AssignRole.
        /// </summary>
        public static Models.AssetRole Owner { get; } = Roles.Platform.Owner.ForAsset(AssetIds.Platform);
        public static Models.AssetRole Operator { get; } = Roles.Platform.Operator.ForAsset(AssetIds.Platform);
    }

    public static class Workspace
    {
        /// <summary>
        /// All workspace roles attach to the same workspace asset id. They differ only in which
        /// Roles.Workspace entry is chosen, Owner here and the named roles below.
        /// </summary>
        public static Models.AssetRole Owner(Guid workspaceId)
        {
            return Roles.Workspace.Owner.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static Models.AssetRole Contributor(Guid workspaceId)
        {
            return Roles.Workspace.Contributor.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static Models.AssetRole Reader(Guid workspaceId)
        {
            return Roles.Workspace.Reader.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static Models.AssetRole DataFlowsContributor(Guid workspaceId)
        {
            return Roles.Workspace.DataFlowsContributor.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static Models.AssetRole EgressSinkContributor(Guid workspaceId)
        {
            return Roles.Workspace.EgressSinkContributor.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static Models.AssetRole DevicesOperator(Guid workspaceId)
        {
            return Roles.Workspace.DevicesOperator.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static Models.AssetRole FleetConfigurationsContributor(Guid workspaceId)
        {
            return Roles.Workspace.FleetConfigurationsContributor.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static Models.AssetRole AlertingContributor(Guid workspaceId)
        {
            return Roles.Workspace.AlertingContributor.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// StreamPartitioningContributor exists at workspace, stream group and stream level. Each
        /// form binds the same-named role from a different Roles class to that level's asset id.
        /// </summary>
        public static Models.AssetRole StreamPartitioningContributor(Guid workspaceId)
        {
            return Roles.Workspace.StreamPartitioningContributor.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }
    }

    /// <summary>
    /// Fleet configuration roles, keyed by workspace id and fleet configuration id. Both are Guid,
    /// so the argument order must match the formatter's by hand.
    /// </summary>
    public static class FleetConfiguration
    {
        public static Models.AssetRole Owner(Guid workspaceId, Guid fleetConfigurationId)
        {
            return Roles.FleetConfiguration.Owner.ForAsset(AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));
        }

        public static Models.AssetRole Contributor(Guid workspaceId, Guid fleetConfigurationId)
        {
            return Roles.FleetConfiguration.Contributor.ForAsset(AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));
        }

        public static Models.AssetRole Reader(Guid workspaceId, Guid fleetConfigurationId)
        {
            return Roles.FleetConfiguration.Reader.ForAsset(AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));
        }
    }

    /// <summary>
    /// Stream group roles are bound to the id formatted from workspace id and stream group id.
    /// </summary>
    public static class StreamGroup
    {
        public static Models.AssetRole Owner(Guid workspaceId, Guid streamGroupId)
        {
            return Roles.StreamGroup.Owner.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        public static Models.AssetRole Contributor(Guid workspaceId, Guid streamGroupId)
        {
            return Roles.StreamGroup.Contributor.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        public static Models.AssetRole Reader(Guid workspaceId, Guid streamGroupId)
        {
            return Roles.StreamGroup.Reader.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        public static Models.AssetRole StreamPartitioningContributor(Guid workspaceId, Guid streamGroupId)
        {
            return Roles.StreamGroup.StreamPartitioningContributor.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }
    }

    /// <summary>
    /// Stream roles need all three ids, passed to AssetIds.Stream.Format as workspace, then stream
    /// group, then stream.
    /// </summary>
    public static class Stream
    {
        public static Models.AssetRole Owner(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Roles.Stream.Owner.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static Models.AssetRole Contributor(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Roles.Stream.Contributor.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static Models.AssetRole Reader(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Roles.Stream.Reader.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static Models.AssetRole StreamPartitioningContributor(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Roles.Stream.StreamPartitioningContributor.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }
    }

    /// <summary>
    /// Egress sink roles are keyed by workspace id and sink id, in that order.
    /// </summary>
    public static class EgressSink
    {
        public static Models.AssetRole Owner(Guid workspaceId, Guid egressSinkId)
        {
            return Roles.EgressSink.Owner.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }

        public static Models.AssetRole Contributor(Guid workspaceId, Guid egressSinkId)
        {
            return Roles.EgressSink.Contributor.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }

        public static Models.AssetRole Reader(Guid workspaceId, Guid egressSinkId)
        {
            return Roles.EgressSink.Reader.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }
    }

    /// <summary>
    /// Service account roles use subjectId as the account's id, as AssetPermissions.ServiceAccount
    /// does.
    /// </summary>
    public static class ServiceAccount
    {
        public static Models.AssetRole Owner(Guid workspaceId, Guid subjectId)
        {
            return Roles.ServiceAccount.Owner.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        public static Models.AssetRole Contributor(Guid workspaceId, Guid subjectId)
        {
            return Roles.ServiceAccount.Contributor.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        public static Models.AssetRole Reader(Guid workspaceId, Guid subjectId)
        {
            return Roles.ServiceAccount.Reader.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }
    }

    /// <summary>
    /// C2dSender is the only device group role here. Every other kind keyed by a workspace id has
    /// Owner, Contributor and Reader helpers.
    /// </summary>
    public static class DeviceGroup
    {
        public static Models.AssetRole C2dSender(Guid workspaceId, Guid deviceGroupId)
        {
            return Roles.DeviceGroup.C2dSender.ForAsset(AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));
        }
    }
}
