namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Locates an event hub.
/// </summary>
public record EventHubLocator
{
    /// <summary>
    /// Gets the name of the event hub namespace into which the partition belongs
    /// </summary>
    public required string EventHubNamespace { get; init; }

    /// <summary>
    /// Gets the name of the event hub into which the partition belongs
    /// </summary>
    public required string EventHub { get; init; }
}
