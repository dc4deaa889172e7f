namespace Evvano.ServiceSdk;

using System.Net;
using System.Net.Http.Headers;

using Refit;

public class Response<T> : Response
{
    public Response(T value, HttpStatusCode statusCode, EntityTagHeaderValue? eTag)
        : base(statusCode)
    {
        Value = value;
        ETag = eTag;
    }

    public T Value { get; }

    public EntityTagHeaderValue? ETag { get; }
    /// <summary>
    /// Lets a Refit ApiResponse be assigned to Response&lt;T&gt;; the conversion throws on error
    /// responses and null content.
    /// </summary>
    public static implicit operator Response<T>(ApiResponse<T> apiResponse)
    {
        return FromApiResponse(apiResponse);
    }

    public static new Response<T> FromApiResponse(ApiResponse<T> apiResponse)
    {
        Response.ThrowIfResponseRepresentsError(apiResponse);

        if (apiResponse.Content is null)
        {
            throw new InvalidOperationException("Response content is null.");
        }

        var eTag = apiResponse.Headers.ETag;

        return new Response<T>(apiResponse.Content, apiResponse.StatusCode!.Value, eTag);
    }
}

public class Response
{
    public Response(HttpStatusCode statusCode)
    {
        StatusCode = statusCode;
    }

    public HttpStatusCode StatusCode { get; }

    public static Response FromApiResponse(IApiResponse apiResponse)
    {
        ThrowIfResponseRepresentsError(apiResponse);
        return new Response(apiResponse.StatusCode!.Value);
    }

    /// <summary>
    /// Unwraps a PlatformRequestFailedException carried as the inner exception of Refit's error so
    /// callers see the platform exception directly, and likewise a transport failure's
    /// HttpRequestException; any other error is rethrown as is.
    /// </summary>
    protected static void ThrowIfResponseRepresentsError(IApiResponse apiResponse)
    {
        if (apiResponse is null)
        {
            throw new ArgumentNullException(nameof(apiResponse));
        }

        if (apiResponse.Error is not null)
        {
            if (apiResponse.Error.InnerException is PlatformRequestFailedException platformError)
            {
                throw platformError;
            }

            // Refit 14 and later report a transport failure inside the response instead of
            // throwing it; callers still see the HttpRequestException.
            if (apiResponse.Error is ApiRequestException { InnerException: HttpRequestException transportError })
            {
                throw transportError;
            }

            throw apiResponse.Error;
        }
    }
}
