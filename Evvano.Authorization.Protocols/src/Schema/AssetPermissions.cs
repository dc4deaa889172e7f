/*
 * Maps each protected action to an AssetPermission bound to one concrete asset. Every member takes
 * a permission definition from Permissions, builds the asset's id with the matching AssetIds
 * formatter, and joins the two with ForAsset. The nested classes follow the asset kinds, and each
 * method passes all of its ids to its formatter, from the workspace id down to the leaf id. The
 * only stored member is the Platform property; everything else is computed per call, so calls can
 * come in any order. Device alone returns an AnyOfAssetPermissions, built from a device-level
 * permission and the workspace-level one produced here.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

/// <summary>
/// Nothing here is instantiated; callers pick the nested class for the asset kind, for example
/// AssetPermissions.Stream.Read(workspaceId, streamGroupId, streamId).
/// </summary>
public static class AssetPermissions
{
    public static class Platform
    {
        /// <summary>
        /// Set once during type initialization, so every read returns the same AssetPermission.
        /// AssetIds.Platform is passed as it is, with no Format call and no id argument.
        /// </summary>
        public static AssetPermission AssignRole { get; } = Permissions.Platform.AssignRole.ForAsset(AssetIds.Platform);
    }

    /// <summary>
    /// Permissions scoped to a whole workspace. Every method here formats the workspace id with
    /// AssetIds.Workspace.Format and attaches a different Permissions.Workspace entry. Two methods
    /// called with the same id therefore differ only in the permission, not in the asset.
    /// </summary>
    public static class Workspace
    {
        /// <summary>
        /// Computed on each call rather than stored. A check across several workspaces needs one
        /// call per workspace id.
        /// </summary>
        public static AssetPermission Read(Guid workspaceId)
        {
            return Permissions.Workspace.Read.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission Update(Guid workspaceId)
        {
            return Permissions.Workspace.Update.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission Delete(Guid workspaceId)
        {
            return Permissions.Workspace.Delete.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission CreateStreamGroup(Guid workspaceId)
        {
            return Permissions.Workspace.CreateStreamGroup.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// Kept as its own permission, apart from UseWorkspaceStorage, so a check for one does not
        /// stand in for the other on the same workspace asset.
        /// </summary>
        public static AssetPermission ReadWorkspaceStorageSecrets(Guid workspaceId)
        {
            return Permissions.Workspace.ReadWorkspaceStorageSecrets.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission UseWorkspaceStorage(Guid workspaceId)
        {
            return Permissions.Workspace.UseWorkspaceStorage.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission CreateEgressSink(Guid workspaceId)
        {
            return Permissions.Workspace.CreateEgressSink.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// Creation is checked on the workspace asset, since only the workspace id is taken here.
        /// Actions on an existing configuration go through FleetConfiguration below, with its own
        /// id.
        /// </summary>
        public static AssetPermission CreateFleetConfiguration(Guid workspaceId)
        {
            return Permissions.Workspace.CreateFleetConfiguration.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission CreateDeviceGroup(Guid workspaceId)
        {
            return Permissions.Workspace.CreateDeviceGroup.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ValidateFleetConfiguration(Guid workspaceId)
        {
            return Permissions.Workspace.ValidateFleetConfiguration.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ReadProvisioningOperation(Guid workspaceId)
        {
            return Permissions.Workspace.ReadProvisioningOperation.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ResolveProvisioningOperation(Guid workspaceId)
        {
            return Permissions.Workspace.ResolveProvisioningOperation.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ReadProvisioningToken(Guid workspaceId)
        {
            return Permissions.Workspace.ReadProvisioningToken.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission CreateProvisioningToken(Guid workspaceId)
        {
            return Permissions.Workspace.CreateProvisioningToken.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission RegenerateProvisioningToken(Guid workspaceId)
        {
            return Permissions.Workspace.RegenerateProvisioningToken.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission CreateRegistrationToken(Guid workspaceId)
        {
            return Permissions.Workspace.CreateRegistrationToken.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission RevokeRegistrationToken(Guid workspaceId)
        {
            return Permissions.Workspace.RevokeRegistrationToken.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// The device actions from here on are checked on the workspace asset, not on a single
        /// device. Only SendCloudToDeviceMessage also has a per-device form, in Device below.
        /// </summary>
        public static AssetPermission ReadDevice(Guid workspaceId)
        {
            return Permissions.Workspace.ReadDevice.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// Device.SendCloudToDeviceMessage also uses this as its workspace-wide entry, so changing
        /// the permission or asset here changes that combined result too.
        /// </summary>
        public static AssetPermission SendCloudToDeviceMessage(Guid workspaceId)
        {
            return Permissions.Workspace.SendCloudToDeviceMessage.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission DeleteDevice(Guid workspaceId)
        {
            return Permissions.Workspace.DeleteDevice.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ReadDeviceDesiredProperties(Guid workspaceId)
        {
            return Permissions.Workspace.ReadDeviceDesiredProperties.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ReadDeviceReportedProperties(Guid workspaceId)
        {
            return Permissions.Workspace.ReadDeviceReportedProperties.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission UpdateDeviceDesiredProperties(Guid workspaceId)
        {
            return Permissions.Workspace.UpdateDeviceDesiredProperties.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ReadDeviceTags(Guid workspaceId)
        {
            return Permissions.Workspace.ReadDeviceTags.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission UpdateDeviceTags(Guid workspaceId)
        {
            return Permissions.Workspace.UpdateDeviceTags.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission UseDeviceHttpProxy(Guid workspaceId)
        {
            return Permissions.Workspace.UseDeviceHttpProxy.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// Alert notification targets, alert rules and alerts are all checked on the workspace
        /// asset; no separate formatter for them is used in this class.
        /// </summary>
        public static AssetPermission ReadAlertNotificationTarget(Guid workspaceId)
        {
            return Permissions.Workspace.ReadAlertNotificationTarget.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission UpdateAlertNotificationTarget(Guid workspaceId)
        {
            return Permissions.Workspace.UpdateAlertNotificationTarget.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission CreateAlertNotificationTarget(Guid workspaceId)
        {
            return Permissions.Workspace.CreateAlertNotificationTarget.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission DeleteAlertNotificationTarget(Guid workspaceId)
        {
            return Permissions.Workspace.DeleteAlertNotificationTarget.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ReadAlertRule(Guid workspaceId)
        {
            return Permissions.Workspace.ReadAlertRule.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission CreateAlertRule(Guid workspaceId)
        {
            return Permissions.Workspace.CreateAlertRule.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission UpdateAlertRule(Guid workspaceId)
        {
            return Permissions.Workspace.UpdateAlertRule.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission DeleteAlertRule(Guid workspaceId)
        {
            return Permissions.Workspace.DeleteAlertRule.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission ListAlert(Guid workspaceId)
        {
            return Permissions.Workspace.ListAlert.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        public static AssetPermission AcknowledgeAlert(Guid workspaceId)
        {
            return Permissions.Workspace.AcknowledgeAlert.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// Every asset kind here has an AssignRole. This one uses the workspace asset id, while the
        /// ones below use the id of the asset they belong to.
        /// </summary>
        public static AssetPermission AssignRole(Guid workspaceId)
        {
            return Permissions.Workspace.AssignRole.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }

        /// <summary>
        /// Creation is checked at workspace level. Actions on an existing account go through
        /// ServiceAccount, which formats the workspace id together with the account's subject id.
        /// </summary>
        public static AssetPermission CreateServiceAccount(Guid workspaceId)
        {
            return Permissions.Workspace.CreateServiceAccount.ForAsset(AssetIds.Workspace.Format(workspaceId));
        }
    }

    /// <summary>
    /// Permissions on one fleet configuration. Every method passes workspaceId first and
    /// fleetConfigurationId second to AssetIds.FleetConfiguration.Format. Both are Guid, so swapped
    /// arguments still compile, and the order must be kept by hand.
    /// </summary>
    public static class FleetConfiguration
    {
        public static AssetPermission Read(Guid workspaceId, Guid fleetConfigurationId)
        {
            return Permissions.FleetConfiguration.Read.ForAsset(AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));
        }

        public static AssetPermission Update(Guid workspaceId, Guid fleetConfigurationId)
        {
            return Permissions.FleetConfiguration.Update.ForAsset(AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));
        }

        public static AssetPermission Delete(Guid workspaceId, Guid fleetConfigurationId)
        {
            return Permissions.FleetConfiguration.Delete.ForAsset(AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));
        }

        public static AssetPermission AssignRole(Guid workspaceId, Guid fleetConfigurationId)
        {
            return Permissions.FleetConfiguration.AssignRole.ForAsset(AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));
        }
    }

    /// <summary>
    /// Permissions on one stream group, keyed by workspace id and stream group id, in that order.
    /// </summary>
    public static class StreamGroup
    {
        public static AssetPermission Read(Guid workspaceId, Guid streamGroupId)
        {
            return Permissions.StreamGroup.Read.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        public static AssetPermission Update(Guid workspaceId, Guid streamGroupId)
        {
            return Permissions.StreamGroup.Update.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        /// <summary>
        /// Stream creation is checked on the parent stream group, since only the group's ids are
        /// taken here. Actions on an existing stream live in Stream below.
        /// </summary>
        public static AssetPermission CreateStream(Guid workspaceId, Guid streamGroupId)
        {
            return Permissions.StreamGroup.CreateStream.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        public static AssetPermission Delete(Guid workspaceId, Guid streamGroupId)
        {
            return Permissions.StreamGroup.Delete.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        /// <summary>
        /// Bound to the stream group asset. Stream.ReadStreamStorageSecrets uses a different
        /// Permissions.Stream entry on a single stream, so a check must pick the level it means.
        /// </summary>
        public static AssetPermission ReadStreamStorageSecrets(Guid workspaceId, Guid streamGroupId)
        {
            return Permissions.StreamGroup.ReadStreamStorageSecrets.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }

        public static AssetPermission AssignRole(Guid workspaceId, Guid streamGroupId)
        {
            return Permissions.StreamGroup.AssignRole.ForAsset(AssetIds.StreamGroup.Format(workspaceId, streamGroupId));
        }
    }

    /// <summary>
    /// Permissions on one stream. The asset id is formatted from the workspace, stream group and
    /// stream ids, in that order. All three are Guid, so the compiler does not catch a mixed-up
    /// order.
    /// </summary>
    public static class Stream
    {
        public static AssetPermission Read(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.Read.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static AssetPermission Update(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.Update.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        /// <summary>
        /// Egress route actions are checked on the stream asset; no route id is taken.
        /// </summary>
        public static AssetPermission CreateEgressRoute(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.CreateEgressRoute.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static AssetPermission UpdateEgressRoute(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.UpdateEgressRoute.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static AssetPermission DeleteEgressRoute(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.DeleteEgressRoute.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static AssetPermission Delete(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.Delete.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static AssetPermission UpdateStreamPartitioning(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.UpdateStreamPartitioning.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static AssetPermission AssignRole(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.AssignRole.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }

        public static AssetPermission ReadStreamStorageSecrets(Guid workspaceId, Guid streamGroupId, Guid streamId)
        {
            return Permissions.Stream.ReadStreamStorageSecrets.ForAsset(AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
        }
    }

    /// <summary>
    /// Permissions on one existing egress sink, keyed by workspace id and sink id. Creating a sink
    /// is checked through Workspace.CreateEgressSink instead.
    /// </summary>
    public static class EgressSink
    {
        public static AssetPermission Read(Guid workspaceId, Guid egressSinkId)
        {
            return Permissions.EgressSink.Read.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }

        public static AssetPermission Update(Guid workspaceId, Guid egressSinkId)
        {
            return Permissions.EgressSink.Update.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }

        /// <summary>
        /// Reading secrets is its own permission, apart from Read, so a check for one does not
        /// stand in for the other.
        /// </summary>
        public static AssetPermission ReadSecrets(Guid workspaceId, Guid egressSinkId)
        {
            return Permissions.EgressSink.ReadSecrets.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }

        public static AssetPermission Delete(Guid workspaceId, Guid egressSinkId)
        {
            return Permissions.EgressSink.Delete.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }

        public static AssetPermission AssignRole(Guid workspaceId, Guid egressSinkId)
        {
            return Permissions.EgressSink.AssignRole.ForAsset(AssetIds.EgressSink.Format(workspaceId, egressSinkId));
        }
    }

    /// <summary>
    /// Permissions on one service account. The account is identified by subjectId, which together
    /// with workspaceId forms the asset id.
    /// </summary>
    public static class ServiceAccount
    {
        public static AssetPermission Read(Guid workspaceId, Guid subjectId)
        {
            return Permissions.ServiceAccount.Read.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        public static AssetPermission Update(Guid workspaceId, Guid subjectId)
        {
            return Permissions.ServiceAccount.Update.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        public static AssetPermission Delete(Guid workspaceId, Guid subjectId)
        {
            return Permissions.ServiceAccount.Delete.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        /// <summary>
        /// Creating, revoking and updating API keys are all checked on the owning service account's
        /// asset; no key id is taken.
        /// </summary>
        public static AssetPermission CreateApiKey(Guid workspaceId, Guid subjectId)
        {
            return Permissions.ServiceAccount.CreateApiKey.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        public static AssetPermission RevokeApiKey(Guid workspaceId, Guid subjectId)
        {
            return Permissions.ServiceAccount.RevokeApiKey.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        public static AssetPermission UpdateApiKey(Guid workspaceId, Guid subjectId)
        {
            return Permissions.ServiceAccount.UpdateApiKey.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }

        public static AssetPermission AssignRole(Guid workspaceId, Guid subjectId)
        {
            return Permissions.ServiceAccount.AssignRole.ForAsset(AssetIds.ServiceAccount.Format(workspaceId, subjectId));
        }
    }

    /// <summary>
    /// Permissions on one device group, keyed by workspace id and device group id.
    /// </summary>
    public static class DeviceGroup
    {
        public static AssetPermission Read(Guid workspaceId, Guid deviceGroupId)
        {
            return Permissions.DeviceGroup.Read.ForAsset(AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));
        }

        public static AssetPermission Update(Guid workspaceId, Guid deviceGroupId)
        {
            return Permissions.DeviceGroup.Update.ForAsset(AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));
        }

        public static AssetPermission Delete(Guid workspaceId, Guid deviceGroupId)
        {
            return Permissions.DeviceGroup.Delete.ForAsset(AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));
        }

        /// <summary>
        /// Sending to a group is checked on the group asset alone; unlike
        /// Device.SendCloudToDeviceMessage, no workspace-wide entry is combined in.
        /// </summary>
        public static AssetPermission SendCloudToDeviceMessage(Guid workspaceId, Guid deviceGroupId)
        {
            return Permissions.DeviceGroup.SendCloudToDeviceMessage.ForAsset(AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));
        }

        public static AssetPermission AssignRole(Guid workspaceId, Guid deviceGroupId)
        {
            return Permissions.DeviceGroup.AssignRole.ForAsset(AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));
        }
    }

    /// <summary>
    /// Holds the only per-device member. The device id is a string, not a Guid, and is passed
    /// unchanged to AssetIds.Device.Format together with the workspace id.
    /// </summary>
    public static class Device
    {
        /// <summary>
        /// The return type differs from every other member here: an AnyOfAssetPermissions holding
        /// two permissions for the same action.
        /// </summary>
        public static AnyOfAssetPermissions SendCloudToDeviceMessage(Guid workspaceId, string deviceId)
        {
            // The first entry targets the single device. The second reuses
            // Workspace.SendCloudToDeviceMessage, which inside this class resolves to the nested
            // Workspace above, not to Permissions.Workspace. For workspace W and device d, the
            // result holds the device permission on the asset formatted from W and d, and the
            // workspace permission on the asset formatted from W alone.
            return AnyOfAssetPermissions.Of(
                Permissions.Device.SendCloudToDeviceMessage.ForAsset(AssetIds.Device.Format(workspaceId, deviceId)),
                Workspace.SendCloudToDeviceMessage(workspaceId)
            );
        }
    }
}
