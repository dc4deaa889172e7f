/*
 * Defines the only device permission; each read of the getter builds a fresh Permission value.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Permissions
{
    public static class Device
    {
        public static Permission SendCloudToDeviceMessage { get => new(AssetTypes.Device, new PermissionName("c2d_message_send")); }
    }
}
