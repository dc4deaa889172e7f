using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;

/// <summary>
/// Model for fetching the egress sink configurations.
/// </summary>
public record EgressSinkSnapshot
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
}
