using System.Net.Http.Headers;

namespace Zenbedex.DataPlatform.Sdk.Core.Internals;

/// <summary>
/// Sends the device token as "Authorization: Bearer" on every request; none when the token is null.
/// </summary>
internal class DeviceTokenAuthorizationHeaderHandler(string? token, HttpMessageHandler innerHandler) : DelegatingHandler(innerHandler)
{
    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        if (token is not null)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        return base.SendAsync(request, cancellationToken);
    }
}
