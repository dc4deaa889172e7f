using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;

/// <summary>
/// Model for fetching the egress route configurations.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "Deserialization")]
public record EgressRouteSnapshot
{
    /// <summary>
    /// The name of a egress route.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// The ID of the egress route.
    /// </summary>
    public required Guid Id { get; init; }

    /// <summary>
    /// The configuration for the egress route.
    /// </summary>
    public required EgressRouteProperties Properties { get; init; }

    /// <summary>
    /// Partitioning information for the egress route.
    /// </summary>
    public ResourcePartitioning? Partitioning { get; init; }
}
