using System;
using System.Collections.Generic;

namespace Evvano.JsonUtils.Internals;

/// <summary>
/// Splits a path such as "$.a[0].b[*]" into components, lazily: format errors surface while the
/// caller enumerates. A leading "$" is returned as a property named "$"; the first component may
/// also be a bare name ("a.b") or an index ("[0]").
/// </summary>
internal static class JsonPathParser
{
    public static IEnumerable<JsonPathComponent> Parse(ReadOnlyMemory<char> jsonPath)
    {
        if (jsonPath.IsEmpty)
        {
            throw new JsonPathFormatException("Path cannot be empty.", '\0', 0);
        }

        int position = 0;
        while (position < jsonPath.Length)
        {
            char c = jsonPath.Span[position];

            if (c == '[')
            {
                yield return JsonPathComponent.ForIndex(ParseIndex(jsonPath.Span, ref position));
                continue;
            }

            if (position > 0)
            {
                if (c != '.')
                {
                    throw new JsonPathFormatException($"Expected '.' or '[' but found '{c}'.", c, position);
                }

                position++;
            }

            int start = position;
            while (position < jsonPath.Length && jsonPath.Span[position] is not ('.' or '[' or ']'))
            {
                position++;
            }

            if (position == start)
            {
                char actual = CharAt(jsonPath.Span, position);
                throw new JsonPathFormatException($"Expected property name but found {Found(jsonPath.Span, position)}.", actual, position);
            }

            yield return JsonPathComponent.ForProperty(jsonPath[start..position]);
        }
    }

    /// <summary>
    /// Reads "[n]" or "[*]" starting at the '[' and moves <paramref name="position"/> past the ']'.
    /// </summary>
    private static JsonPathIndex ParseIndex(ReadOnlySpan<char> path, ref int position)
    {
        position++;
        JsonPathIndex index;

        if (CharAt(path, position) == JsonPath.IndexWildcardChar)
        {
            index = JsonPathIndex.Wildcard();
            position++;
        }
        else
        {
            int start = position;
            while (position < path.Length && char.IsAsciiDigit(path[position]))
            {
                position++;
            }

            if (!int.TryParse(path[start..position], out int value))
            {
                char actual = CharAt(path, start);
                throw new JsonPathFormatException($"Expected array index or '{JsonPath.IndexWildcard}' but found {Found(path, start)}.", actual, start);
            }

            index = JsonPathIndex.WithValue(value);
        }

        if (CharAt(path, position) != ']')
        {
            char actual = CharAt(path, position);
            throw new JsonPathFormatException($"Expected ']' but found {Found(path, position)}.", actual, position);
        }

        position++;
        return index;
    }

    /// <summary>
    /// The character at <paramref name="position"/>, or '\0' past the end of the path.
    /// </summary>
    private static char CharAt(ReadOnlySpan<char> path, int position) => position < path.Length ? path[position] : '\0';

    /// <summary>
    /// The character at <paramref name="position"/> in quotes, or "the end of the path" past it.
    /// </summary>
    private static string Found(ReadOnlySpan<char> path, int position) => position < path.Length ? $"'{path[position]}'" : "the end of the path";
}
