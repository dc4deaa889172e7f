using System.Text;
using Refit;

namespace Zenbedex.DataPlatform.Sdk.Core;

/// <summary>
/// Platform request failed exception.
/// </summary>
/// <param name="content">Response content.</param>
/// <param name="request">Response request message.</param>
/// <param name="response">Response message.</param>
/// <param name="title"></param>
public class PlatformRequestFailedException(string title, HttpRequestMessage request, HttpResponseMessage response, string content) : Exception(title)
{
    /// <summary>
    /// Request message.
    /// </summary>
    public HttpRequestMessage Request { get; } = request;

    /// <summary>
    /// Response message.
    /// </summary>
    public HttpResponseMessage Response { get; } = response;

    /// <summary>
    /// Response content.
    /// </summary>
    public string Content { get; } = content;

    /// <summary>
    /// Response media type.
    /// </summary>
    public string? ContentType { get; } = response?.Content.Headers.ContentType?.ToString();

    /// <summary>
    /// Status code
    /// </summary>
    public System.Net.HttpStatusCode StatusCode => Response.StatusCode;

    /// <inheritdoc />
    public override string ToString()
    {
        var message = new StringBuilder();
        message.AppendLine($"{Request.Method} {Request.RequestUri} => {StatusCode}");
        if (!string.IsNullOrWhiteSpace(ContentType))
        {
            message.AppendLine();
            message.AppendLine(ContentType);
        }

        if (!string.IsNullOrWhiteSpace(Content))
        {
            message.AppendLine();
            message.AppendLine(Content);
        }

        return message.ToString();
    }
}
