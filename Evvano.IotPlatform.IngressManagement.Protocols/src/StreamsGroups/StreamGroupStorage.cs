/*
 * Describes where a stream group keeps its data: workspace storage, a custom configuration, or no
 * storage.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;

namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupStorage
{
    public required bool IsWorkspaceStorage { get; init; }

    public StreamStorageConfig? Custom { get; init; }

    public bool NoStorage { get; init; }
}
