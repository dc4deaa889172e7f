/*
 * Resolves parsed path components against a JsonElement, returning the element reached or null as
 * soon as a step does not fit the JSON. The public entry copies the components into an array. The
 * worker can then pass the remaining ones as a span slice when it recurses for a wildcard. A JSON
 * null at the end comes back as an element whose ValueKind is Null, so here it stays distinct from
 * a missing path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Evvano.JsonUtils.Internals;

/// <summary>
/// Walks a <see cref="JsonElement"/> along parsed path components. A wildcard index yields the
/// first array element on which the rest of the path is found.
/// </summary>
internal static class JsonElementFinder
{
    public static JsonElement? Find(JsonElement element, IEnumerable<JsonPathComponent> components, StringComparison comparison)
    {
        return Find(element, components.ToArray(), comparison);
    }

    private static JsonElement? Find(JsonElement element, ReadOnlySpan<JsonPathComponent> components, StringComparison comparison)
    {
        for (int i = 0; i < components.Length; i++)
        {
            JsonPathComponent component = components[i];

            if (component.Index is { } index)
            {
                if (element.ValueKind != JsonValueKind.Array)
                {
                    return null;
                }

                if (!index.IsWildcard)
                {
                    // An out-of-range index gives null instead of the indexer's exception, e.g.
                    // index 3 on an array of length 3.
                    if (index.Value >= element.GetArrayLength())
                    {
                        return null;
                    }

                    element = element[index.Value.Value];
                    continue;
                }

                foreach (JsonElement item in element.EnumerateArray())
                {
                    // With the wildcard as the last component, the slice is empty, so the first
                    // item itself is returned; an empty array gives null.
                    if (Find(item, components[(i + 1)..], comparison) is { } found)
                    {
                        return found;
                    }
                }

                return null;
            }

            if (element.ValueKind != JsonValueKind.Object)
            {
                return null;
            }

            JsonElement? match = null;
            foreach (JsonProperty property in element.EnumerateObject())
            {
                // The first property in document order that matches wins, so a later duplicate
                // name is never reached.
                if (component.IsPropertyMatch(property.Name, comparison))
                {
                    match = property.Value;
                    break;
                }
            }

            if (match is not { } next)
            {
                return null;
            }

            element = next;
        }

        return element;
    }
}
