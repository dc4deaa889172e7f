namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Represents a name of an egress route.
/// </summary>
public record EgressRouteResourceName
{
    /// <summary>
    /// Gets the stream group name.
    /// </summary>
    public required string StreamGroupName { get; init; }

    /// <summary>
    /// Gets the stream name.
    /// </summary>
    public required string StreamName { get; init; }

    /// <summary>
    /// Gets the egress route name.
    /// </summary>
    public required string EgressRouteName { get; init; }
}
