/*
 * Defines the link type from a device group to a device, using "child" as its relation name and
 * "group" as its second name.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class LinkTypes
{
    public static class DeviceGroup
    {
        public static LinkType ContainsDevice { get; } = new(AssetTypes.DeviceGroup, new RelationName("child"), AssetTypes.Device, new RelationName("group"));
    }
}
