using System.Collections.Concurrent;
using Azure.Core;
using Zenbedex.Commons.Azure.TokenCache;

namespace Zenbedex.DataPlatform.Sdk.Core.TokenProviders;

public class AzureTokenProvider : ITokenProvider
{
    private readonly TokenCredential _tokenCredential;
    /// <summary>
    /// The map is static, so every provider instance shares the scope contexts built for each host.
    /// </summary>
    private static readonly ConcurrentDictionary<string, TokenRequestContext> _context = new ConcurrentDictionary<string, TokenRequestContext>();

    /// <summary>
    /// Create a <see cref="ITokenProvider"/> that fetches access tokens with given <see cref="TokenCredential"/>, which is
    /// then cached in memory for subsequent requests.
    /// </summary>
    /// <param name="tokenCredential">
    /// Issuer of JWTs used to access the platform.
    /// This component does not dispose it. Caller is responsible for the disposal.
    /// </param>
    /// <param name="options">
    /// Optional options, see <see cref="AzureTokenProviderOptions"/>
    /// </param>
    public AzureTokenProvider(TokenCredential tokenCredential, AzureTokenProviderOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(tokenCredential);
        // A credential that is already cached is not wrapped again, which avoids two cache layers.
        if (options?.DisableTokenCache == true || tokenCredential is CachedTokenCredential)
            _tokenCredential = tokenCredential;
        else
            _tokenCredential = new CachedTokenCredential(tokenCredential, cacheOptions =>
            {
                // Null margin and storage values are passed through unchanged, leaving the cache's
                // own defaults in place.
                cacheOptions.TokenValidityMargin = options?.TokenCacheTokenValidityMargin;
                cacheOptions.Cache = options?.TokenCacheStorage;
            });
    }

    public async ValueTask<string> GetAccessTokenAsync(HttpRequestMessage request, CancellationToken cancellationToken = default)
    {
        var uri = request.RequestUri ?? throw new InvalidOperationException("Request URI is not set.");

        // Contexts are keyed by host only, so different ports or paths on the same host share one
        // scope.
        var context = _context.GetOrAdd(uri.Host,
            static (_) => CreateTokenRequestContext(_));

        var token = await _tokenCredential.GetTokenAsync(context, cancellationToken);
        return token.Token;
    }

    /// <summary>
    /// Uses the passed hostname to determine what scope the requested access token should be valid for.
    ///
    /// The scope will be resolved as https://{hostname}/.default and the scopes array will always contain only this request scope.
    /// </summary>
    /// <param name="hostName"></param>
    /// <returns></returns>
    private static TokenRequestContext CreateTokenRequestContext(string hostName)
    {
        var hostNameClean = hostName.AsSpan().Trim().TrimEnd('/');
        var scope = $"https://{hostNameClean}/.default";
        return new TokenRequestContext(scopes: new[] { scope });
    }
}
