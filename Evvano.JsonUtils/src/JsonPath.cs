using Evvano.JsonUtils.Internals;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using static System.ArgumentOutOfRangeException;

namespace Evvano.JsonUtils;

public static class JsonPath
{
    internal const string PathRoot = "$";
    internal const char IndexWildcardChar = '*';
    internal const string IndexWildcard = "*";

    /// <summary>
    /// Retrieves a value from JSON element given the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <typeparam name="T">The type to the value should be deserialized as.</typeparam>
    /// <param name="element">The JSON element to retrieve the value from.</param>
    /// <param name="jsonPath">The JSON path.</param>
    /// <param name="options">The options used to deserialize the JSON value.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>The deserialized value from the path.</returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    /// <exception cref="InvalidOperationException">No JSON element found on provided path.</exception>
    public static T GetByPath<T>(this JsonElement element, JsonPathInstance jsonPath, JsonSerializerOptions? options = default, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        // A failed lookup throws instead of returning default, so a JSON null can still be told
        // apart from a missing path.
        if (element.FindByPath(jsonPath, comparison) is not { } found)
        {
            throw new InvalidOperationException($"No element found on path '{jsonPath}'.");
        }

        // The null-forgiving operator hides that a JSON null deserializes to null for reference
        // and nullable types.
        return JsonSerializer.Deserialize<T>(found, options)!;
    }

    /// <summary>
    /// Retrieves a value from JSON element given the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <typeparam name="T">The type to the value should be deserialized as.</typeparam>
    /// <param name="element">The JSON element to retrieve the value from.</param>
    /// <param name="jsonPath">The JSON path.</param>
    /// <param name="options">The options used to deserialize the JSON value.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>The deserialized value from the path.</returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    /// <exception cref="InvalidOperationException">No JSON element found on provided path.</exception>
    public static T GetByPath<T>(this JsonElement element, string jsonPath, JsonSerializerOptions? options = default, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        if (element.FindByPath(jsonPath, comparison) is not { } found)
        {
            throw new InvalidOperationException($"No element found on path '{jsonPath}'.");
        }

        return JsonSerializer.Deserialize<T>(found, options)!;
    }

    /// <summary>
    /// Finds a JSON element using the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <param name="element">The JSON node.</param>
    /// <param name="jsonPath">The JSON path.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>
    /// The JSON <see cref="JsonElement"/> found or null <see cref="JsonElement"/> if the provided path was not found.
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    public static JsonElement? FindByPath(this JsonElement element, string jsonPath, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        return FindByPath(element, jsonPath.AsMemory(), comparison);
    }

    /// <summary>
    /// Finds a JSON node using the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <param name="node">The JSON node.</param>
    /// <param name="jsonPath">The JSON path.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>
    /// The JSON <see cref="JsonNode"/>found or null <see cref="JsonNode"/> if the provided path was not found.
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    public static JsonNode? FindByPath(this JsonNode node, string jsonPath, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        return FindByPath(node, jsonPath.AsMemory(), comparison);
    }

    /// <summary>
    /// Finds a JSON element using the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <param name="element">The JSON node.</param>
    /// <param name="jsonPath">The JSON path.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>
    /// The JSON <see cref="JsonElement"/> found or null <see cref="JsonElement"/> if the provided path was not found.
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    public static JsonElement? FindByPath(this JsonElement element, ReadOnlyMemory<char> jsonPath, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        var components = ParseComponents(jsonPath);
        return JsonElementFinder.Find(element, components, comparison);
    }

    /// <summary>
    /// Finds a JSON node using the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <param name="node">The JSON node.</param>
    /// <param name="jsonPath">The JSON path.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>
    /// The JSON <see cref="JsonNode"/> found or null <see cref="JsonNode"/> if the provided path was not found.
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    public static JsonNode? FindByPath(this JsonNode node, ReadOnlyMemory<char> jsonPath, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        var components = ParseComponents(jsonPath);
        return JsonNodeFinder.Find(node, components, comparison);
    }

    /// <summary>
    /// Finds a JSON element using the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <param name="element">The JSON node.</param>
    /// <param name="jsonPath">The JSON path instance.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>
    /// The JSON <see cref="JsonElement"/> found or null <see cref="JsonElement"/> if the provided path was not found.
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    public static JsonElement? FindByPath(this JsonElement element, JsonPathInstance jsonPath, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        return JsonElementFinder.Find(element, jsonPath, comparison);
    }

    /// <summary>
    /// Finds a JSON node using the provided <paramref name="jsonPath"/>.
    /// </summary>
    /// <param name="node">The JSON node.</param>
    /// <param name="jsonPath">The JSON path instance.</param>
    /// <param name="comparison">The comparison to be performed when comparing property names.</param>
    /// <returns>
    /// The JSON <see cref="JsonNode"/> found or null <see cref="JsonNode"/> if the provided path was not found.
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    public static JsonNode? FindByPath(this JsonNode node, JsonPathInstance jsonPath, StringComparison comparison = JsonPathComponent.DefaultPropertyNameComparison)
    {
        return JsonNodeFinder.Find(node, jsonPath, comparison);
    }

    /// <summary>
    /// Parses the provided JSON path into the instance which can be reused and provides better performance.
    /// </summary>
    /// <param name="jsonPath">The JSON path to be parsed.</param>
    /// <returns>
    /// The <see cref="JsonPathInstance"/> with the parsed path.
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument <paramref name="jsonPath"/> is null.</exception>
    /// <exception cref="FormatException">The path is not valid.</exception>
    public static JsonPathInstance Parse(string jsonPath)
    {
        // The lazy sequence is materialized once so the instance can be enumerated many times
        // without parsing again.
        var components = ParseComponents(jsonPath).ToArray();
        return new JsonPathInstance(components);
    }

    /// <summary>
    /// Try parse the provided JSON path into the instance which can be reused and provides better performance.
    /// </summary>
    /// <param name="jsonPath">The JSON path to be parsed.</param>
    /// <param name="instance">The resulting <see cref="JsonPathInstance"/> or null if the path was not valid.</param>
    /// <param name="error">The <see cref="JsonPathParsingError"/> or null if the path was valid.</param>
    /// <returns>
    /// Returns true if the path was successfully parsed, false otherwise.
    /// </returns>
    public static bool TryParse(string jsonPath, [NotNullWhen(true)] out JsonPathInstance? instance, [NotNullWhen(false)] out JsonPathParsingError? error)
    {
        // Only JsonPathFormatException is turned into an error result; any other exception, such
        // as one for a null path, still propagates.
        try
        {
            instance = Parse(jsonPath);
            error = default;
            return true;
        }
        catch (JsonPathFormatException e)
        {
            instance = default;
            error = new JsonPathParsingError(e.Message, e.ActualChar, e.Position);
            return false;
        }
    }

    public static IEnumerable<JsonPathComponent> ParseComponents(string jsonPath)
    {
        return ParseComponents(jsonPath.AsMemory());
    }

    /// <summary>
    /// Parsing is lazy, so format errors surface while the caller enumerates, not when this method
    /// is called.
    /// </summary>
    public static IEnumerable<JsonPathComponent> ParseComponents(ReadOnlyMemory<char> jsonPath)
    {
        var componentsEnumerator = JsonPathParser.Parse(jsonPath);

        // Skip the root property if present.

        bool first = false;
        foreach (var component in componentsEnumerator)
        {
            if (!first && component is { IsPathRootProperty: true })
            {
                continue;
            }

            yield return component;
            first = true;
        }
    }

    /// <summary>
    /// Concatenates multiple JSON paths into one.
    /// </summary>
    /// <param name="paths">The paths to concatenate.</param>
    /// <returns>The concatenated path.</returns>
    /// <exception cref="ArgumentOutOfRangeException">No <paramref name="paths"/> were provided.</exception>
    /// <exception cref="FormatException">One of the <paramref name="paths"/> was null or empty.</exception>
    /// <exception cref="FormatException">One of the paths is using features not supported by the library.</exception>
    public static string Concatenate(params string[] paths)
    {
        return Concatenate((ReadOnlySpan<string>)paths);
    }

    /// <summary>
    /// Concatenates multiple JSON paths into one.
    /// </summary>
    /// <param name="paths">The paths to concatenate.</param>
    /// <returns>The concatenated path.</returns>
    /// <exception cref="ArgumentOutOfRangeException">No <paramref name="paths"/> were provided.</exception>
    /// <exception cref="FormatException">One of the <paramref name="paths"/> was null or empty.</exception>
    /// <exception cref="FormatException">One of the paths is using features not supported by the library.</exception>
    public static string Concatenate(ReadOnlySpan<string> paths)
    {
        // A span with no paths throws ArgumentOutOfRangeException.
        ThrowIfNegativeOrZero(paths.Length);

        var builder = new StringBuilder();

        for (int i = 0; i < paths.Length; i++)
        {
            string path = paths[i];

            // Whitespace-only paths are rejected here too, before the parser sees them.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new FormatException($"Path cannot be empty (at index {i}).");
            }

            var pathComponents = JsonPathParser.Parse(path.AsMemory());

            foreach (var pathComponent in pathComponents)
            {
                if (pathComponent.IsPathRootProperty)
                {
                    // "$" is accepted only as the very first component of the first path, so "$"
                    // followed by "$.a" fails.
                    if (i > 0 || builder.Length > 0)
                    {
                        throw new FormatException("Root property can be only at the beginning.");
                    }

                    // The root marker is written as given; if the first path has no "$", the
                    // result starts with the first name instead, for example "a" and "[0]" give "a[0]".
                    builder.Append(PathRoot);
                    continue;
                }

                if (pathComponent.PropertyName.HasValue)
                {
                    // Names are written without quotes or escaping, so a name holding "." or "["
                    // will not parse back the same way. A leading name has no "." before it.
                    builder.Append(builder.Length == 0 ? $"{pathComponent.PropertyName}" : $".{pathComponent.PropertyName}");
                    continue;
                }

                if (pathComponent.Index.HasValue)
                {
                    // JsonPathIndex.ToString writes "*" for a wildcard, so wildcards survive
                    // concatenation.
                    builder.Append($"[{pathComponent.Index}]");
                    continue;
                }
            }
        }

        return builder.ToString();
    }
}
