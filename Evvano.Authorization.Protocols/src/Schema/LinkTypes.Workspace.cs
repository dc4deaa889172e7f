/*
 * Defines the link types that start at a workspace: one upward to the platform and five downward
 * to the assets a workspace holds. Each value is built once by its property initializer, and every
 * read returns that same instance.
 */
using Evvano.Authorization.Protocols.Models;
using System.Runtime.CompilerServices;

namespace Evvano.Authorization.Protocols.Schema;
public static partial class LinkTypes
{
    public static class Workspace
    {
        /// <summary>
        /// Like the device-to-workspace link type, this one passes null where the downward types
        /// pass a second relation name.
        /// </summary>
        public static LinkType IsContainedInPlatform { get; } = new(AssetTypes.Workspace, new RelationName("platform"), AssetTypes.Platform, null);
        /// <summary>
        /// The five downward types share the pattern "child" from the workspace side and
        /// "workspace" as the second name.
        /// </summary>
        public static LinkType ContainsFleetConfiguration { get; } = new(AssetTypes.Workspace, new RelationName("child"), AssetTypes.FleetConfiguration, new RelationName("workspace"));
        public static LinkType ContainsStreamGroup { get; } = new(AssetTypes.Workspace, new RelationName("child"), AssetTypes.StreamGroup, new RelationName("workspace"));
        public static LinkType ContainsEgressSink { get; } = new(AssetTypes.Workspace, new RelationName("child"), AssetTypes.EgressSink, new RelationName("workspace"));
        public static LinkType ContainsServiceAccount { get; } = new(AssetTypes.Workspace, new RelationName("child"), AssetTypes.ServiceAccount, new RelationName("workspace"));
        public static LinkType ContainsDeviceGroup { get; } = new(AssetTypes.Workspace, new RelationName("child"), AssetTypes.DeviceGroup, new RelationName("workspace"));
    }
}
