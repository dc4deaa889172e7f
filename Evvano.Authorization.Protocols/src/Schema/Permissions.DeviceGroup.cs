/*
 * Defines the permissions checked on a device group. Unlike the link types, each getter builds a
 * new Permission on every read rather than holding one instance.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Permissions
{
    public static class DeviceGroup
    {
        public static Permission Read { get => new(AssetTypes.DeviceGroup, new PermissionName("read")); }
        public static Permission Update { get => new(AssetTypes.DeviceGroup, new PermissionName("update")); }
        public static Permission Delete { get => new(AssetTypes.DeviceGroup, new PermissionName("delete")); }
        /// <summary>
        /// Carries a "device_" prefix, like the workspace-level name, unlike the device's own
        /// "c2d_message_send".
        /// </summary>
        public static Permission SendCloudToDeviceMessage { get => new(AssetTypes.DeviceGroup, new PermissionName("device_c2d_message_send")); }
        public static Permission AssignRole { get => new(AssetTypes.DeviceGroup, new PermissionName("priv_role_assign")); }
    }
}
