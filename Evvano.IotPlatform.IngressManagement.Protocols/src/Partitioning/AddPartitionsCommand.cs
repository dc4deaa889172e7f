namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Represents a request to add a partition.
/// </summary>
public record AddPartitionsCommand
{
    /// <summary>
    /// Gets the event hub into which the partition should be created.
    /// </summary>
    public required EventHubLocator[] EventHubs { get; init; }
}
