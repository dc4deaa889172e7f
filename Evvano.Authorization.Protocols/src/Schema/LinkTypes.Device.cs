/*
 * Defines one link type from a device to its workspace, created once and shared on every read.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class LinkTypes
{
    public static class Device
    {
        public static LinkType IsContainedInWorkspace { get; } = new(AssetTypes.Device, new RelationName("workspace"), AssetTypes.Workspace, null);
    }
}
