using System.Net;
using Refit;

namespace Zenbedex.DataPlatform.Sdk.Core;

/// <summary>
/// Response with status code and response body.
/// </summary>
/// <typeparam name="T"></typeparam>
/// <param name="value">Response content</param>
/// <param name="statusCode">Status code</param>
public class Response<T> : Response
{
    public Response(T value, HttpStatusCode statusCode) : base(statusCode)
    {
        Value = value;
    }

    /// <summary>
    /// Response content.
    /// </summary>
    public T Value { get; }

    /// <summary>
    /// Instantiate the response from <see cref="ApiResponse{T}"/>
    /// </summary>
    /// <param name="apiResponse"></param>
    /// <returns></returns>
    public static implicit operator Response<T>(ApiResponse<T> apiResponse) => FromApiResponse(apiResponse);

    /// <summary>
    /// Instantiate the response from <see cref="ApiResponse{T}"/>
    /// </summary>
    /// <param name="apiResponse"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    public static Response<T> FromApiResponse(ApiResponse<T> apiResponse)
    {
        ThrowIfResponseRepresentsError(apiResponse);
        if (apiResponse.Content is null)
            throw new InvalidOperationException("Response content is null.");
        // A reply that succeeds but has no body throws InvalidOperationException instead of
        // yielding a null Value.
        return new Response<T>(apiResponse.Content, apiResponse.StatusCode!.Value);
    }
}

/// <summary>
/// Response with status code.
/// </summary>
/// <param name="statusCode">Status code</param>
public class Response(HttpStatusCode statusCode)
{
    /// <summary>
    /// Status code
    /// </summary>
    public HttpStatusCode StatusCode { get; } = statusCode;

    /// <summary>
    /// Instantiate the response from <see cref="IApiResponse"/>
    /// </summary>
    /// <param name="apiResponse"></param>
    /// <returns></returns>
    public static Response FromApiResponse(IApiResponse apiResponse)
    {
        ThrowIfResponseRepresentsError(apiResponse);
        return new Response(apiResponse.StatusCode!.Value);
    }

    protected static void ThrowIfResponseRepresentsError(IApiResponse apiResponse)
    {
        // Every FromApiResponse path runs this check first, so a null reply always throws
        // ArgumentNullException before its content is read.
        if (apiResponse is null) throw new ArgumentNullException(nameof(apiResponse));

        if (apiResponse.Error != null)
        {
            // A platform exception wrapped inside the Refit error is rethrown directly, so
            // callers catch the typed exception rather than the wrapper; likewise a transport
            // failure's HttpRequestException.
            if (apiResponse.Error.InnerException is PlatformRequestFailedException ex)
                throw ex;

            if (apiResponse.Error is ApiRequestException { InnerException: HttpRequestException transportError })
                throw transportError;

            throw apiResponse.Error;
        }
    }
}
