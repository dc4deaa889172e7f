/*
 * Builds the links that start at a workspace. Each one pairs a type from LinkTypes.Workspace with
 * the workspace's formatted asset id as the source and the other asset's id as the target. Every
 * child id is formatted with the same workspace id, so these calls only join a workspace to assets
 * under it.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;
public static partial class Links
{
    public static class Workspace
    {
        /// <summary>
        /// The platform end takes no id: AssetIds.Platform is used as a ready value rather than
        /// formatted.
        /// </summary>
        public static Link IsContainedInPlatform(Guid workspaceId)
            => new(LinkTypes.Workspace.IsContainedInPlatform, AssetIds.Workspace.Format(workspaceId), AssetIds.Platform);

        public static Link ContainsFleetConfiguration(Guid workspaceId, Guid fleetConfigurationId)
            => new(LinkTypes.Workspace.ContainsFleetConfiguration, AssetIds.Workspace.Format(workspaceId), AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));

        public static Link ContainsStreamGroup(Guid workspaceId, Guid streamGroupId)
            => new(LinkTypes.Workspace.ContainsStreamGroup, AssetIds.Workspace.Format(workspaceId), AssetIds.StreamGroup.Format(workspaceId, streamGroupId));

        public static Link ContainsEgressSink(Guid workspaceId, Guid egressSinkId)
            => new(LinkTypes.Workspace.ContainsEgressSink, AssetIds.Workspace.Format(workspaceId), AssetIds.EgressSink.Format(workspaceId, egressSinkId));

        /// <summary>
        /// The service account's asset id is formatted from the subject id passed in.
        /// </summary>
        public static Link ContainsServiceAccount(Guid workspaceId, Guid subjectId)
            => new(LinkTypes.Workspace.ContainsServiceAccount, AssetIds.Workspace.Format(workspaceId), AssetIds.ServiceAccount.Format(workspaceId, subjectId));

        public static Link ContainsDeviceGroup(Guid workspaceId, Guid deviceGroupId)
            => new(LinkTypes.Workspace.ContainsDeviceGroup, AssetIds.Workspace.Format(workspaceId), AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));
    }
}
