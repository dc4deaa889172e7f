using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

/// <summary>
/// Defines buffer maximal size for data gateway. 
/// </summary>
public record BufferMaximalSize
{
    /// <summary>
    /// Indicator, whether maximal buffer size is enabled.
    /// </summary>
    public required bool IsEnabled { get; init; }

    /// <summary>
    /// Maximal buffer size in mebi bytes.
    /// </summary>
    public int? SizeInMebiBytes { get; init; }
    
    /// <summary>
    /// Returns settings where MBS is not enabled.
    /// </summary>
    public static BufferMaximalSize Disabled => new()
    {
        IsEnabled = false,
        SizeInMebiBytes = null
    };

    /// <summary>
    /// Returns settings where MBS is enabled.
    /// </summary>
    public static BufferMaximalSize Enabled(int sizeInMebiBytes) => new()
    {
        IsEnabled = true,
        SizeInMebiBytes = sizeInMebiBytes
    };
}
