/*
 * Represents a failed request whose body was a problem-details report, keeping its type, title,
 * status, detail and extra members. FromJson converts a deserialized JsonProblemDetails, filling
 * defaults, and turns its extension data into plain .NET values by recursing through
 * ProcessExtension, which maps objects to dictionaries, arrays to lists and scalars to strings,
 * doubles, booleans or null.
 */
namespace Evvano.ServiceSdk;

using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

using Evvano.ServiceSdk.Serialization;

public class PlatformProblemDetailsException : PlatformRequestFailedException
{
    public PlatformProblemDetailsException(
        string problemType,
        string title,
        int status,
        string? detail,
        IReadOnlyDictionary<string, object>? extensions,
        HttpRequestMessage request,
        HttpResponseMessage response,
        string? content)
        : base(title, request, response, content)
    {
        // The base constructor has already run with the title as the exception message, so a null
        // title or type is only rejected here, after that call.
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

    public IReadOnlyDictionary<string, object>? Extensions { get; }

    /// <summary>
    /// A report missing Type gets "about:blank", and one missing Title gets the response reason
    /// phrase or an empty string. Content is null because the body is not kept as
    /// text here.
    /// </summary>
    internal static PlatformProblemDetailsException FromJson(JsonProblemDetails problemDetails, HttpRequestMessage request, HttpResponseMessage response)
    {
        // Null extension data gives null Extensions rather than an empty dictionary.
        var extensions = FromJsonExtensionData(problemDetails.ExtensionData);

        var result = new PlatformProblemDetailsException(
            problemType: problemDetails.Type ?? "about:blank",
            title: problemDetails.Title ?? response.ReasonPhrase ?? string.Empty,
            status: problemDetails.Status,
            detail: problemDetails.Detail,
            extensions: extensions,
            request: request,
            response: response,
            content: null);

        return result;
    }

    private static Dictionary<string, object?>? FromJsonExtensionData(IDictionary<string, JsonElement>? jsonExtensionData)
    {
        if (jsonExtensionData is null)
        {
            return null;
        }

        var result = new Dictionary<string, object?>();

        // Each top-level key maps to its converted value, and nested objects and arrays recurse.
        foreach (var (key, jsonElement) in jsonExtensionData)
        {
            result[key] = ProcessExtension(jsonElement);
        }

        return result;
    }

    private static object? ProcessExtension(JsonElement jsonElement)
    {
        // Every number is read with GetDouble, so an extension value of 3 comes back as the double
        // 3.0.
        return jsonElement.ValueKind switch
        {
            JsonValueKind.Object => ProcessObjectExtension(jsonElement),
            JsonValueKind.Array => ProcessArrayExtension(jsonElement),
            JsonValueKind.String => jsonElement.GetString(),
            JsonValueKind.Number => jsonElement.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            JsonValueKind.Undefined => null,
            JsonValueKind.Null => null,
        };
    }

    private static IReadOnlyList<object?> ProcessArrayExtension(JsonElement jsonElement)
    {
        // The list is sized to the array length up front and keeps the elements in order.
        var list = new List<object?>(jsonElement.GetArrayLength());
        foreach (var element in jsonElement.EnumerateArray())
        {
            list.Add(ProcessExtension(element));
        }

        return list;
    }

    private static IReadOnlyDictionary<string, object?> ProcessObjectExtension(JsonElement jsonElement)
    {
        // A repeated property name keeps its last value because the indexer overwrites earlier
        // ones.
        var dictonary = new Dictionary<string, object?>();

        foreach (var property in jsonElement.EnumerateObject())
        {
            dictonary[property.Name] = ProcessExtension(property.Value);
        }

        return dictonary;
    }
}
