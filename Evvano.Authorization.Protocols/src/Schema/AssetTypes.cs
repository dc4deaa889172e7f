/*
 * Defines the fixed set of asset type names as shared AssetType instances, one for the platform
 * and one for each kind of ID built by AssetIds. The names use lowercase and underscores, unlike
 * the hyphenated path prefixes in AssetIds.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static class AssetTypes
{
    public static AssetType Platform { get; } = new AssetType("platform");

    public static AssetType Workspace { get; } = new AssetType("workspace");

    public static AssetType FleetConfiguration { get; } = new AssetType("fleet_configuration");

    public static AssetType StreamGroup { get; } = new AssetType("stream_group");

    public static AssetType Stream { get; } = new AssetType("stream");

    public static AssetType EgressSink { get; } = new AssetType("egress_sink");

    public static AssetType ServiceAccount { get; } = new AssetType("service_account");

    public static AssetType DeviceGroup { get; } = new AssetType("device_group");

    public static AssetType Device { get; } = new AssetType("device");
}
