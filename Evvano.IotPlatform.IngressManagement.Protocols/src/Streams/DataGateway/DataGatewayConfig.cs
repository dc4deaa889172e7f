using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

/// <summary>
/// Defines data gateway configuration.
/// </summary>
public record DataGatewayConfig
{
    /// <summary>
    /// Indicator, whether data gateway is enabled.
    /// </summary>
    public required bool IsEnabled { get; init; }

    /// <summary>
    /// IoT Hub access path.
    /// </summary>
    public required IotHubAccessPath IotHubAccessPath { get; init; }

    /// <summary>
    ///  Target IoT Hub priority.
    /// </summary>
    public required int Priority { get; init; }

    /// <summary>
    /// Message compression algorithm.
    /// </summary>
    public required MessageCompression MessageCompression { get; init; }

    /// <summary>
    /// Buffer maximal size.
    /// </summary>
    public required BufferMaximalSize BufferMaximalSize { get; init; }

    /// <summary>
    /// Message TTL.
    /// </summary>
    public required MessageTtl MessageTtl { get; init; }

    /// <summary>
    /// Indicator, whether messages should be durable.
    /// </summary>
    public required bool IsDurable { get; init; }

    /// <summary>
    /// Dedicated device stream settings.
    /// </summary>
    public required DedicatedDeviceStreamBuffer DedicatedDeviceStreamBuffer { get; init; }

    /// <summary>
    /// Message packaging settings.
    /// </summary>
    public required MessagePackaging MessagePackaging { get; init; }
}
