using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

/// <summary>
/// Defines command for changing data gateway configuration.
/// </summary>
public record DataGatewayConfigCommand
{
    /// Indicator, whether data gateway is enabled.
    public bool? IsEnabled { get; init; }

    /// <summary>
    /// IoT Hub access path.
    /// </summary>
    public IotHubAccessPath? IotHubAccessPath { get; init; }

    /// <summary>
    ///  Target IoT Hub priority.
    /// </summary>
    public int? Priority { get; init; }

    /// <summary>
    /// Message compression algorithm.
    /// </summary>
    public MessageCompression? MessageCompression { get; init; }

    /// <summary>
    /// Buffer maximal size.
    /// </summary>
    public BufferMaximalSizeCommand? BufferMaximalSize { get; init; }

    /// <summary>
    /// Message TTL.
    /// </summary>
    public MessageTtlCommand? MessageTtl { get; init; }

    /// <summary>
    /// Indicator, whether messages should be durable.
    /// </summary>
    public bool? IsDurable { get; init; }

    /// <summary>
    /// Dedicated device stream settings.
    /// </summary>
    public DedicatedDeviceStreamBufferCommand? DedicatedDeviceStreamBuffer { get; init; }

    /// <summary>
    /// Message packaging settings.
    /// </summary>
    public MessagePackagingCommand? MessagePackaging { get; init; }
}
