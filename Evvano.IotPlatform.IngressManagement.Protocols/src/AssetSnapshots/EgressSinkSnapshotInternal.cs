using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;

/// <summary>
/// Model for fetching the egress sink configurations.
/// </summary>
public record EgressSinkSnapshotInternal
{
    /// <summary>
    /// The name of a egress sink.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// The ID. of the egress sink.
    /// </summary>
    public required Guid Id { get; init; }

    /// <summary>
    /// The configuration for the egress sink.
    /// </summary>
    public required EgressSinkProperties Properties { get; init; }

    /// <summary>
    /// Configuration for the egress sink which is not exposed in public APIs.
    /// </summary>
    public EgressSinkSecrets? Secrets { get; init; }

    /// <summary>
    /// Internal version.
    /// </summary>
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string? IngressVersion { get; } = "V2";

    /// <summary>
    /// Deprecated field used to detect changes in the sink.
    /// </summary>
    [Obsolete("This property is no longer used and will be removed in a future release.")]
    public long? Version { get; } = 0;
}
