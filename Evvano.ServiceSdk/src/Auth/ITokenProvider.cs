namespace Evvano.ServiceSdk.Auth;

using System.Net.Http;

/// <summary>
/// Provides bearer tokens for authenticated requests.
/// </summary>
public interface ITokenProvider
{
    /// <summary>
    /// Gets a bearer access token. Returns null if an anonymous request should be made.
    /// </summary>
    ValueTask<string?> GetAccessTokenAsync(HttpRequestMessage request, CancellationToken cancellationToken = default);
}
