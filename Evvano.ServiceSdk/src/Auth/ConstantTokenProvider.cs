namespace Evvano.ServiceSdk.Auth;

using System.Net.Http;

/// <summary>
/// Returns the same access token for every request.
/// </summary>
public class ConstantTokenProvider(string token) : ITokenProvider
{
    public ValueTask<string?> GetAccessTokenAsync(HttpRequestMessage request, CancellationToken cancellationToken = default)
        => ValueTask.FromResult<string?>(token);
}
