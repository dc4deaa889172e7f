namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

/// <summary>
/// None is the default value, so an unset compression field means no compression.
/// </summary>
public enum MessageCompression
{
    None,
    BrotliFastest
}

/// <summary>
/// Auto is the default value, so an unset access path falls back to inference.
/// </summary>
public enum IotHubAccessPath
{
    /// <summary>
    /// Attempt to infer method of publishing from data gateway route id.
    /// </summary>
    Auto,

    /// <summary>
    /// IoT Hub C2D file upload.
    /// </summary>
    File,

    /// <summary>
    /// Regular D2C via IoT Hub SDK.
    /// </summary>
    Telemetry
}
