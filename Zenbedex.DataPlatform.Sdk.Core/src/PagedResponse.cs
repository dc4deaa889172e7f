/*
 * Turns a successful Refit response into a paged result that carries the deserialized content and,
 * if the server sent one, the token for the next page. Errors are rethrown by the shared base
 * check before any content or header is read.
 */
using System.Net;
using Refit;

namespace Zenbedex.DataPlatform.Sdk.Core;

/// <summary>
/// Paged response.
/// </summary>
/// <typeparam name="T"></typeparam>
public class PagedResponse<T> : Response<T>
{
    internal PagedResponse(T value, ContinuationToken? continuationToken, HttpStatusCode statusCode) : base(value, statusCode)
    {
        ContinuationToken = continuationToken;
    }

    /// <summary>
    /// Continuation token for next-page.
    /// </summary>
    public ContinuationToken? ContinuationToken { get; }

    /// <summary>
    /// Instantiate <see cref="PagedResponse{T}"/> from <see cref="ApiResponse{T}"/>.
    /// </summary>
    /// <param name="apiResponse"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    public static PagedResponse<T> FromApiResponse(ApiResponse<T> apiResponse)
    {
        // This runs first so that a failed call raises its own exception instead of the
        // null-content error below.
        ThrowIfResponseRepresentsError(apiResponse);
        if (apiResponse.Content is null)
            throw new InvalidOperationException("Response content is null.");

        ContinuationToken? continuationToken = null;
        // Only the first value of the Ddp-ContinuationToken header is used. If the header is
        // absent or has no value, the token stays null.
        if (apiResponse.Headers.TryGetValues("Ddp-ContinuationToken", out var continuationTokenHeaders)
            && continuationTokenHeaders.FirstOrDefault() is { } continuationTokenHeader)
        {
            continuationToken = new ContinuationToken(continuationTokenHeader);
        }

        return new PagedResponse<T>(apiResponse.Content, continuationToken, apiResponse.StatusCode!.Value);
    }
}
