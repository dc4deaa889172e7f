/*
 * Reads metadata about the current platform instance over HTTP through a Refit interface. The
 * public constructor chooses service-token auth when a token provider is given, or anonymous auth
 * otherwise. It then takes both the HTTP client and the logger factory from the service client
 * factory. Each request method opens a logging scope, awaits one call on the interface and returns
 * the response it gets.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Evvano.IotPlatform.InstanceMetadata.Protocols;
using Evvano.IotPlatform.InstanceMetadata.Sdk.Internals;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using static Evvano.ServiceSdk.Auth.ClientAuth;
using Evvano.ServiceSdk.ServiceClients;
using Evvano.ServiceSdk.Serialization;

namespace Evvano.IotPlatform.InstanceMetadata.Sdk;

public class InstanceMetadataClient
{
    internal IHttpServiceClient Service { get; }
    internal ILoggerFactory LoggerFactory { get; }

    private readonly ILogger<InstanceMetadataClient> _logger;

    public InstanceMetadataClient(Uri baseUri, ITokenProvider? tokenProvider = null, PlatformClientOptions? options = null)
    {
        // With a null provider the shared anonymous auth instance is used, so requests carry no
        // service token.
        ClientAuth auth = tokenProvider is not null ? new ServiceToken(tokenProvider) : Anonymous.Instance;
        (Service, LoggerFactory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, auth, options);
        _logger = LoggerFactory.CreateLogger<InstanceMetadataClient>();
    }

    protected InstanceMetadataClient()
    {
        // Service stays null here, so a derived type built this way has to override the request
        // methods before calling them.
        Service = default!;
        // A no-op logger factory keeps _logger usable without any logging setup.
        LoggerFactory = NullLoggerFactory.Instance;
        _logger = LoggerFactory.CreateLogger<InstanceMetadataClient>();
    }

    #region Instances

    /// <summary>
    /// Gets information about current platform instance.
    /// </summary>
    public virtual async Task<Response<Metadata>> GetInstanceMetadataAsync(CancellationToken cancellationToken = default)
    {
        // The scope is disposed only after the awaited request finishes, so log entries written
        // during the call fall inside it.
        using var scope = _logger.BeginServiceRequest();

        var response = await Service.GetInstanceMetadataAsync(cancellationToken);

        return response;
    }

    /// <summary>
    /// Gets publicly listed information about current platform instance.
    /// </summary>
    public virtual async Task<Response<Metadata>> GetInstanceMetadataPublicAsync(CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest();

        // This follows the same path as the method above, but queries the public endpoint.
        var response = await Service.GetInstanceMetadataPublicAsync(cancellationToken);

        return response;
    }

    #endregion
}
