/*
 * Times each call to the inner handler and writes one log entry. Any returned response, a 404 or
 * 500 included, is logged at information level; an exception is logged at warning level and
 * rethrown unchanged.
 */
using System.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Zenbedex.DataPlatform.Sdk.Core.Internals;

/// <summary>
/// Logs one entry per request: method, URI, outcome and duration (retries included).
/// </summary>
internal class LoggingHandler(HttpMessageHandler innerHandler, ILogger logger) : DelegatingHandler(innerHandler)
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var stopwatch = Stopwatch.StartNew();
        try
        {
            var response = await base.SendAsync(request, cancellationToken);
            logger.LogInformation("{method} {uri} => {statusCode} in {elapsed} ms", request.Method, request.RequestUri, (int)response.StatusCode, stopwatch.ElapsedMilliseconds);
            return response;
        }
        catch (Exception e)
        {
            // Cancellation lands here too, so a canceled request is logged as failed.
            logger.LogWarning(e, "{method} {uri} failed after {elapsed} ms", request.Method, request.RequestUri, stopwatch.ElapsedMilliseconds);
            throw;
        }
    }
}
