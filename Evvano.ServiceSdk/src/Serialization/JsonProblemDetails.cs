namespace Evvano.ServiceSdk.Serialization;

using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// Body of an application/problem+json error response (RFC 7807); members not listed here are kept
/// in <see cref="ExtensionData"/>.
/// </summary>
internal class JsonProblemDetails
{
    public string? Type { get; set; }

    public string? Title { get; set; }

    public int Status { get; set; }

    public string? Detail { get; set; }

    [JsonExtensionData]
    public IDictionary<string, JsonElement>? ExtensionData { get; set; }
}
