/*
 * Exception for a problem-details error response that exposes its type, title, status, detail and
 * extension members. FromJson builds it from a deserialized problem document and fills in defaults
 * for missing fields. The extension JsonElements are recursively converted into plain .NET values.
 */
using System.Text.Json;
using Zenbedex.DataPlatform.Sdk.Core.Internals;

namespace Zenbedex.DataPlatform.Sdk.Core;

/// <summary>
/// Platform problem details exception.
/// </summary>
public class PlatformProblemDetailsException : PlatformRequestFailedException
{
    public PlatformProblemDetailsException(string problemType, string title, int status, string? detail,
        IReadOnlyDictionary<string, object?>? extensions, HttpRequestMessage request, HttpResponseMessage response, string? content)
        : base(title, request, response, content)
    {
        // Both problemType and title are required, so null throws. Detail and extensions may be
        // null.
        ProblemType = problemType ?? throw new ArgumentNullException(nameof(problemType));
        Title = title ?? throw new ArgumentNullException(nameof(title));
        Status = status;
        Detail = detail;
        Extensions = extensions;
    }

    public string ProblemType { get; }
    public string Title { get; }
    public int Status { get; }
    public string? Detail { get; }
    public IReadOnlyDictionary<string, object?>? Extensions { get; }


    internal static PlatformProblemDetailsException FromJson(JsonProblemDetails problemDetails, HttpRequestMessage request, HttpResponseMessage response)
    {
        var extensions = FromJsonExtensionData(problemDetails.ExtensionData);
        // A missing type defaults to about:blank. A missing title falls back to the response
        // reason phrase and then to an empty string. The content is passed as null.
        return new PlatformProblemDetailsException(problemDetails.Type ?? "about:blank", problemDetails.Title ?? response.ReasonPhrase ?? string.Empty, problemDetails.Status, problemDetails.Detail,
            extensions, request, response, null);
    }

    private static Dictionary<string, object?>? FromJsonExtensionData(IDictionary<string, JsonElement>? jsonExtensionData)
    {
        // Absent extension data yields null rather than an empty dictionary.
        if (jsonExtensionData is null)
            return null;
        var results = new Dictionary<string, object?>();
        foreach (var (key, value) in jsonExtensionData)
            results[key] = ProcessExtension(value);
        return results;
    }

    /// <summary>
    /// Objects become read-only dictionaries and arrays become lists. JSON null and undefined
    /// become null. Every number is read as a double, so 42 comes back as 42.0, and integers beyond
    /// 2^53 may lose precision.
    /// </summary>
    private static object? ProcessExtension(JsonElement jsonElement)
    {
        // convert JsonElement to strongly typed object/primitive
        object? extensionResult = jsonElement.ValueKind switch
        {
            JsonValueKind.Object => ProcessObjectExtension(jsonElement),
            JsonValueKind.Array => ProcessArrayExtension(jsonElement),
            JsonValueKind.String => jsonElement.GetString(),
            JsonValueKind.Number => jsonElement.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            JsonValueKind.Undefined => default(object?),
            JsonValueKind.Null => default(object?),
        };
        return extensionResult;
    }

    private static IReadOnlyList<object?> ProcessArrayExtension(JsonElement jsonElement)
    {
        // Capacity is preallocated from the array length, and element order is kept.
        var results = new List<object?>(jsonElement.GetArrayLength());
        foreach (var element in jsonElement.EnumerateArray())
            results.Add(ProcessExtension(element));
        return results;
    }

    private static IReadOnlyDictionary<string, object?> ProcessObjectExtension(JsonElement jsonElement)
    {
        // A repeated property name keeps its last value because the indexer overwrites the earlier
        // one.
        var results = new Dictionary<string, object?>();
        foreach (var prop in jsonElement.EnumerateObject())
            results[prop.Name] = ProcessExtension(prop.Value);
        return results;
    }
}
