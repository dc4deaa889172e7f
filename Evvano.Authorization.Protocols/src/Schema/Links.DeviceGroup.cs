/*
 * Builds the link from a device group to one device. Both ends are formatted with the same
 * workspace id, so a call can only join a group and a device of one workspace.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Links
{
    public static class DeviceGroup
    {
        public static Link ContainsDevice(Guid workspaceId, Guid deviceGroupId, string deviceId)
            => new(LinkTypes.DeviceGroup.ContainsDevice, AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId), AssetIds.Device.Format(workspaceId, deviceId));

    }
}
