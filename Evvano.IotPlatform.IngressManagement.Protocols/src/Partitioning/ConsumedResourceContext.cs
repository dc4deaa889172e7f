namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Represents a resource partition consumed by a consumer instance.
/// </summary>
public record ConsumedResourceContext
{

    /// <summary>
    /// Gets the unique identifier of the resource group, the partition belongs to
    /// </summary>
    public required string ResourceGroupId { get; init; }

    /// <summary>
    /// Gets the unique identifier of the resource, the partition represents a split of parallel load 
    /// </summary>
    public required ResourceId ResourceId { get; init; }

    
    /// <summary>
    /// Gets the version of resource allocation revealing reallocation.
    /// </summary>
    public required long ResourceMappingVersion { get; init; }
    
}
