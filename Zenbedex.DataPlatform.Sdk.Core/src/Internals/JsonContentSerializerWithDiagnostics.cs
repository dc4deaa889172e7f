using System.Reflection;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Refit;

namespace Zenbedex.DataPlatform.Sdk.Core.Internals;

/// <summary>
/// JSON content serializer that logs a body it cannot read; the body text itself is logged only with
/// debug diagnostics.
/// </summary>
internal class JsonContentSerializerWithDiagnostics(IHttpContentSerializer serializer, ILogger logger, bool useDebugDiagnostics) : IHttpContentSerializer
{
    public static IHttpContentSerializer CreateSystemTextJsonSerializer(JsonSerializerOptions options, ILogger logger, bool useDebugDiagnostics)
        => new JsonContentSerializerWithDiagnostics(new SystemTextJsonContentSerializer(options), logger, useDebugDiagnostics);

    public static IHttpContentSerializer CreateNewtonsoftJsonSerializer(JsonSerializerSettings settings, ILogger logger, bool useDebugDiagnostics)
        => new JsonContentSerializerWithDiagnostics(new NewtonsoftJsonContentSerializer(settings), logger, useDebugDiagnostics);

    public HttpContent ToHttpContent<T>(T item) => serializer.ToHttpContent(item);

    public string? GetFieldNameForProperty(PropertyInfo propertyInfo) => serializer.GetFieldNameForProperty(propertyInfo);

    public async Task<T?> FromHttpContentAsync<T>(HttpContent content, CancellationToken cancellationToken = default)
    {
        // Buffered first, so the body can still be read for the log after a failed read.
        if (useDebugDiagnostics)
        {
            await content.LoadIntoBufferAsync(cancellationToken);
        }

        try
        {
            return await serializer.FromHttpContentAsync<T>(content, cancellationToken);
        }
        catch (Exception e)
        {
            var body = useDebugDiagnostics ? await content.ReadAsStringAsync(cancellationToken) : "(shown with debug diagnostics)";
            logger.LogError(e, "Response body could not be read as {type}: {body}", typeof(T), body);
            throw;
        }
    }
}
