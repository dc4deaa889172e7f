/*
 * Carries the request, response and optional raw body of a failed platform call, with the title as
 * the exception message. ToString prints the method, URI and status, then the content type and the
 * body, each after a blank line and only when it is not blank.
 */
namespace Evvano.ServiceSdk;

using System;
using System.Net;
using System.Net.Http;
using System.Text;

public class PlatformRequestFailedException : Exception
{
    public PlatformRequestFailedException(string title, HttpRequestMessage request, HttpResponseMessage response, string? content)
        : base(title)
    {
        Request = request;
        Response = response;
        Content = content;
        // The content type is read once here; a null response leaves it null.
        ContentType = response?.Content.Headers.ContentType?.ToString();
    }

    public HttpRequestMessage Request { get; }

    public HttpResponseMessage Response { get; }

    public string? Content { get; }

    public string? ContentType { get; }

    public HttpStatusCode StatusCode => Response.StatusCode;

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.AppendLine($"{Request.Method} {Request.RequestUri} => {StatusCode}");

        if (!string.IsNullOrWhiteSpace(ContentType))
        {
            builder.AppendLine();
            builder.AppendLine(ContentType);
        }

        if (!string.IsNullOrWhiteSpace(Content))
        {
            builder.AppendLine();
            builder.AppendLine(Content);
        }

        return builder.ToString();
    }
}
