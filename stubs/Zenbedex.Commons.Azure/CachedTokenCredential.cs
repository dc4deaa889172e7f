// Stand-in for Zenbedex.Commons.Azure.TokenCache.CachedTokenCredential of the maker's package
// Zenbedex.Commons.Azure (served by no registry): an in-memory token cache over a TokenCredential
// that hands out a cached token until it is within the validity margin of its expiry.
using System.Collections.Concurrent;
using Azure.Core;

namespace Zenbedex.Commons.Azure.TokenCache;

public class CachedTokenCredentialOptions
{
    /// <summary>A cached token is renewed once it expires within this margin (default 5 minutes).</summary>
    public TimeSpan? TokenValidityMargin { get; set; }

    /// <summary>Storage of cached tokens, keyed by tenant and scopes; a new one when null.</summary>
    public ConcurrentDictionary<string, AccessToken>? Cache { get; set; }
}

public class CachedTokenCredential : TokenCredential
{
    private readonly TokenCredential _tokenCredential;
    private readonly TimeSpan _tokenValidityMargin;
    private readonly ConcurrentDictionary<string, AccessToken> _cache;

    public CachedTokenCredential(TokenCredential tokenCredential, Action<CachedTokenCredentialOptions> configure)
    {
        var options = new CachedTokenCredentialOptions();
        configure(options);
        _tokenCredential = tokenCredential;
        _tokenValidityMargin = options.TokenValidityMargin ?? TimeSpan.FromMinutes(5);
        _cache = options.Cache ?? new ConcurrentDictionary<string, AccessToken>();
    }

    public override AccessToken GetToken(TokenRequestContext requestContext, CancellationToken cancellationToken)
        => GetTokenAsync(requestContext, cancellationToken).AsTask().GetAwaiter().GetResult();

    public override async ValueTask<AccessToken> GetTokenAsync(TokenRequestContext requestContext, CancellationToken cancellationToken)
    {
        var key = $"{requestContext.TenantId}|{string.Join(' ', requestContext.Scopes)}";
        if (_cache.TryGetValue(key, out var cached) && cached.ExpiresOn - _tokenValidityMargin > DateTimeOffset.UtcNow)
        {
            return cached;
        }

        var token = await _tokenCredential.GetTokenAsync(requestContext, cancellationToken);
        _cache[key] = token;
        return token;
    }
}
