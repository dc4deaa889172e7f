using Microsoft.Extensions.Logging;

namespace Zenbedex.DataPlatform.Sdk.Core;

/// <summary>
/// Options for configuring platform client.
/// </summary>
/// <param name="LoggerFactory">Logger factory used to create loggers.</param>
/// <param name="RetryPolicyOptions">Retry policy options to control retrying behavior.</param>
/// <param name="UseDebugDiagnostics">Set to true to if you wish to include detailed system information in diagnostics.</param>
/// <param name="HttpMessageHandler">
/// Inner <see cref="System.Net.Http.HttpMessageHandler"/> (created via <see cref="HttpMessageHandlerBuilder.PrimaryHandler"/>).
/// The same instance is used for all <see cref="HttpClient"/>s created directly or lazily by the factory.
/// </param>
/// <param name="AllowNoTls">
/// Set to true to allow HTTP connection without TLS, which is normally forbidden by data-platform API. Only use for tests with mock http server.
/// </param>
public record PlatformClientOptions
{
    /// <summary>
    /// All settings are optional; a null value means the client's own default applies.
    /// </summary>
    public ILoggerFactory? LoggerFactory { get; init; }

    /// <summary>
    /// Retry policy options to control retrying behavior.
    /// When set to null, no retry policy will be applied.
    /// </summary>
    public RetryPolicyOptions? RetryPolicyOptions { get; init; }

    public bool? UseDebugDiagnostics { get; init; }

    /// <summary>
    /// A single handler instance is shared by every HttpClient built from these options, so it must
    /// not be disposed per client.
    /// </summary>
    public HttpMessageHandler? HttpMessageHandler { get; init; }

    public bool? AllowNoTls { get; init; }

    /// <summary>
    /// Set to true to use the Newtonsoft.Json libraries that platform SDK used prior to 4.37.0
    /// </summary>
    public bool UseNewtonsoftJsonSerialization { get; init; }
}
