namespace Evvano.ServiceSdk.ServiceClients;

using Evvano.ServiceSdk.Auth;
using Microsoft.Extensions.Logging;

/// <summary>
/// Creates service clients over the HTTP pipeline of Zenbedex.DataPlatform.Sdk.Core (its
/// Internals sources are compiled into this library, bound to this library's own types).
/// </summary>
public static class ServiceClientFactory
{
    public static (TServiceClient Client, ILoggerFactory LoggerFactory) CreateServiceClient<TServiceClient>(
        Uri baseUri,
        ITokenProvider tokenProvider,
        PlatformClientOptions? options,
        ILoggerFactory? loggerFactory = null)
        => CreateServiceClient<TServiceClient>(baseUri, new ClientAuth.ServiceToken(tokenProvider), options, loggerFactory);

    /// <param name="loggerFactory">Used instead of <see cref="PlatformClientOptions.LoggerFactory"/> when given.</param>
    public static (TServiceClient Client, ILoggerFactory LoggerFactory) CreateServiceClient<TServiceClient>(
        Uri baseUri,
        ClientAuth auth,
        PlatformClientOptions? options,
        ILoggerFactory? loggerFactory = null)
    {
        if (loggerFactory is not null)
        {
            options = (options ?? new PlatformClientOptions()) with { LoggerFactory = loggerFactory };
        }

        var (client, clientLoggerFactory) = Zenbedex.DataPlatform.Sdk.Core.Internals.ServiceClientFactory.CreateServiceClient<TServiceClient>(baseUri, auth, options);
        return (client, clientLoggerFactory);
    }
}
