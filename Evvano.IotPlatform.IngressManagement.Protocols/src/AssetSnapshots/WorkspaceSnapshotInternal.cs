/*
 * Init-only record describing one workspace at a given version: its properties, optional secrets,
 * generation time, stream groups and egress sinks.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Workspaces;

namespace Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;

public record WorkspaceSnapshotInternal
{    
    public required Guid WorkspaceId { get; init; }

    public required long Version { get; init; }

    public required WorkspaceProperties Properties { get; init; }

    /// <summary>
    /// Secrets is the only member not marked required, so a snapshot can be built without it, and
    /// readers must handle null.
    /// </summary>
    public WorkspaceSecrets? Secrets { get; init; }

    public required DateTimeOffset GeneratedDateTime { get; init; }

    public required IList<StreamGroupSnapshotInternal> StreamGroups { get; init; }


    public required IList<EgressSinkSnapshotInternal> EgressSinks { get; init; }
}
