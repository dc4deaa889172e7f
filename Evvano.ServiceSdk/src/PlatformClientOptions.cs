/*
 * Holds init-only client settings; each nullable member may be left unset, and the serializer flag
 * is false unless set.
 */
namespace Evvano.ServiceSdk;

using Microsoft.Extensions.Logging;
using Evvano.ServiceSdk.Serialization;
using System.Net.Http;

public record PlatformClientOptions
{
    public ILoggerFactory? LoggerFactory { get; init; }

    public RetryPolicyOptions? RetryPolicyOptions { get; init; }

    public bool? UseDebugDiagnostics { get; init; }

    public HttpMessageHandler? HttpMessageHandler { get; init; }

    public bool? AllowNoTls { get; init; }

    public bool UseNewtonsoftJsonSerialization { get; init; }
}
