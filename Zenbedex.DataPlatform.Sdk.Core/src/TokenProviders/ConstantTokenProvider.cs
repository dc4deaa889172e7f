namespace Zenbedex.DataPlatform.Sdk.Core.TokenProviders;

/// <summary>
/// Returns the same access token for every request.
/// </summary>
public class ConstantTokenProvider(string token) : ITokenProvider
{
    public ValueTask<string> GetAccessTokenAsync(HttpRequestMessage request, CancellationToken cancellationToken = default)
        => ValueTask.FromResult(token);
}
