using System.Net.Http.Headers;

namespace Zenbedex.DataPlatform.Sdk.Core.Internals;

/// <summary>
/// Sets "Authorization: Bearer" from the token provider on every request; none when the provider
/// returns null.
/// </summary>
internal class BearerAuthorizationHeaderHandler(ITokenProvider tokenProvider, HttpMessageHandler innerHandler) : DelegatingHandler(innerHandler)
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var token = await tokenProvider.GetAccessTokenAsync(request, cancellationToken);
        if (token is not null)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        return await base.SendAsync(request, cancellationToken);
    }
}
