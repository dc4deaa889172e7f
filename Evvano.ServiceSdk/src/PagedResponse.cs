/*
 * Turns a successful Refit response into a Response that also carries an optional continuation
 * token from the Ddp-ContinuationToken header. FromApiResponse first rethrows any error through
 * the base class check, then requires non-null content, then reads the header and the ETag.
 */
namespace Evvano.ServiceSdk;

using System.Net;

using Refit;

public class PagedResponse<T> : Response<T>
{
    private PagedResponse(
        T value,
        ContinuationToken? continuationToken,
        HttpStatusCode statusCode,
        System.Net.Http.Headers.EntityTagHeaderValue? eTag)
        : base(value, statusCode, eTag)
    {
        ContinuationToken = continuationToken;
    }

    public ContinuationToken? ContinuationToken { get; }

    public static new PagedResponse<T> FromApiResponse(ApiResponse<T> apiResponse)
    {
        Response.ThrowIfResponseRepresentsError(apiResponse);

        if (apiResponse.Content is null)
        {
            throw new InvalidOperationException("Response content is null.");
        }

        ContinuationToken? continuationToken = null;
        if (apiResponse.Headers.TryGetValues("Ddp-ContinuationToken", out var values))
        {
            // SingleOrDefault leaves the token null when the header has no values, and throws
            // InvalidOperationException when it has two or more.
            if (values.SingleOrDefault() is { } continuationTokenValue)
            {
                continuationToken = new ContinuationToken(continuationTokenValue);
            }
        }

        var eTag = apiResponse.Headers.ETag;

        return new PagedResponse<T>(apiResponse.Content, continuationToken, apiResponse.StatusCode!.Value, eTag);
    }
}
