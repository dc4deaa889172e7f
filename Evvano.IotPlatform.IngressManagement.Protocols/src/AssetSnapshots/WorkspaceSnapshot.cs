/*
 * Captures one workspace at a required version number, together with its properties, its stream
 * groups in public snapshot form and its egress sinks.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Workspaces;

namespace Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;

public record WorkspaceSnapshot
{
    public required Guid WorkspaceId { get; init; }
    public required long Version { get; init; }

    public required WorkspaceProperties Properties { get; init; }
    public required IList<StreamGroupSnapshot> StreamGroups { get; init; }
    public required IList<EgressSinkSnapshot> EgressSinks { get; init; }
}
