using System.Collections.Concurrent;
using Azure.Core;

namespace Zenbedex.DataPlatform.Sdk.Core.TokenProviders;

/// <summary>
/// Options of <see cref="AzureTokenProvider"/>; null values leave the token cache's own defaults.
/// </summary>
public record AzureTokenProviderOptions
{
    public bool DisableTokenCache { get; init; }

    public TimeSpan? TokenCacheTokenValidityMargin { get; init; }

    public ConcurrentDictionary<string, AccessToken>? TokenCacheStorage { get; init; }
}
