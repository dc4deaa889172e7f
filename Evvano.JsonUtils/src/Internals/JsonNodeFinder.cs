using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Evvano.JsonUtils.Internals;

/// <summary>
/// Walks a <see cref="JsonNode"/> along parsed path components. A wildcard index yields the first
/// array item on which the rest of the path is found. A JSON null is a null node, so it cannot be
/// told apart from a missing path.
/// </summary>
internal static class JsonNodeFinder
{
    public static JsonNode? Find(JsonNode? node, IEnumerable<JsonPathComponent> components, StringComparison comparison)
    {
        return Find(node, components.ToArray(), comparison);
    }

    private static JsonNode? Find(JsonNode? node, ReadOnlySpan<JsonPathComponent> components, StringComparison comparison)
    {
        for (int i = 0; i < components.Length; i++)
        {
            JsonPathComponent component = components[i];

            if (component.Index is { } index)
            {
                if (node is not JsonArray array)
                {
                    return null;
                }

                if (!index.IsWildcard)
                {
                    node = index.Value < array.Count ? array[index.Value.Value] : null;
                    continue;
                }

                foreach (JsonNode? item in array)
                {
                    if (Find(item, components[(i + 1)..], comparison) is { } found)
                    {
                        return found;
                    }
                }

                return null;
            }

            if (node is not JsonObject obj)
            {
                return null;
            }

            node = obj.FirstOrDefault(p => component.IsPropertyMatch(p.Key, comparison)).Value;
        }

        return node;
    }
}
