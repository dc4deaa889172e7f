/*
 * Builds the device-to-workspace link, formatting the device's asset id from both the workspace id
 * and the device's string id.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Links
{
    public static class Device
    {
        public static Link IsContainedInWorkspace(Guid workspaceId, string deviceId)
            => new(LinkTypes.Device.IsContainedInWorkspace, AssetIds.Device.Format(workspaceId, deviceId), AssetIds.Workspace.Format(workspaceId));
    }
}
