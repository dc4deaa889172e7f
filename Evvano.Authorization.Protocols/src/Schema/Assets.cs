/*
 * Builds Asset values by pairing each type from AssetTypes with the matching ID from AssetIds, so
 * the type and the ID layout always agree for values made here. Each method passes its arguments
 * straight to the corresponding Format, so that method's validation and exceptions apply
 * unchanged.
 */
using Evvano.Authorization.Protocols.Models;
using System;

namespace Evvano.Authorization.Protocols.Schema;

public static class Assets
{
    public static Asset Workspace(Guid workspaceId)
        => new(
            AssetTypes.Workspace,
            AssetIds.Workspace.Format(workspaceId));

    public static Asset FleetConfiguration(Guid workspaceId, Guid fleetConfigurationId)
        => new(
            AssetTypes.FleetConfiguration,
            AssetIds.FleetConfiguration.Format(workspaceId, fleetConfigurationId));

    public static Asset StreamGroup(Guid workspaceId, Guid streamGroupId)
        => new(
            AssetTypes.StreamGroup,
            AssetIds.StreamGroup.Format(workspaceId, streamGroupId));

    public static Asset Stream(Guid workspaceId, Guid streamGroupId, Guid streamId)
        => new(
            AssetTypes.Stream,
            AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));

    public static Asset EgressSink(Guid workspaceId, Guid egressSinkId)
        => new(
            AssetTypes.EgressSink,
            AssetIds.EgressSink.Format(workspaceId, egressSinkId));

    public static Asset ServiceAccount(Guid workspaceId, Guid subjectId)
        => new(
            AssetTypes.ServiceAccount,
            AssetIds.ServiceAccount.Format(workspaceId, subjectId));

    public static Asset DeviceGroup(Guid workspaceId, Guid deviceGroupId)
        => new(
            AssetTypes.DeviceGroup,
            AssetIds.DeviceGroup.Format(workspaceId, deviceGroupId));

    /// <summary>
    /// Throws ArgumentException from AssetIds.Device.Format for a null or empty ID, an ID
    /// containing ':', or one with an unpaired surrogate.
    /// </summary>
    public static Asset Device(Guid workspaceId, string deviceId)
        => new(
            AssetTypes.Device,
            AssetIds.Device.Format(workspaceId, deviceId));

    /// <summary>
    /// Created once from the shared platform type and ID, so every read returns the same instance.
    /// </summary>
    public static Asset Platform { get; } = new(AssetTypes.Platform, AssetIds.Platform);
}
