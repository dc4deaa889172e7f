/*
 * Removes hidden properties from a JSON tree in place. Transform first walks each path in
 * HiddenProperties from the root. Then, for each collection path, it finds every array that path
 * reaches, descending through nested arrays, and removes the property path from each element of
 * those arrays. Names in property paths go through the serializer's naming policy so they match
 * the written keys. After each removal, objects left empty are removed from their parent objects
 * back up the path.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Zenbedex.System.CommandLine.Output.Json;

public static class JsonOutputTransformer
{
    public static void Transform(JsonNode node, OutputTransformer transformer, JsonSerializerOptions options)
    {
        foreach (var propertyPath in transformer.HiddenProperties)
        {
            RemoveProperty(node, propertyPath, options);
        }

        foreach (var (collectionPath, propertyPath) in transformer.HiddenPropertiesInCollection)
        {
            RemovePropertyFromCollection(node, collectionPath, propertyPath, options);
        }
    }

    /// <summary>
    /// Follows the path one object at a time and stops quietly when a step is missing or not an
    /// object, so hidden properties absent from the output are ignored, and an empty path removes
    /// nothing. For path ["a","b","c"] it descends to a.b, removes c there and passes a.b with path
    /// ["a","b"] to PurgeEmptyParentObjects.
    /// </summary>
    private static void RemoveProperty(JsonNode node, ArraySegment<string> propertyPath, JsonSerializerOptions options)
    {
        var currentNode = node;
        var lastIndex = propertyPath.Count - 1;
        for (int i = 0; i < propertyPath.Count; i++)
        {
            var currentObject = currentNode as JsonObject;
            if (currentObject is null)
            {
                return;
            }

            var property = propertyPath[i];
            // With a camelCase policy, Name becomes name; without a policy the name is used as is.
            var propertyName = options.PropertyNamingPolicy?.ConvertName(property) ?? property;

            if (i == lastIndex)
            {
                currentObject.Remove(propertyName);
                PurgeEmptyParentObjects(currentObject, propertyPath[..i], options);
            }
            else
            {
                // An absent key yields null here, which ends the walk at the next step.
                currentNode = currentObject[propertyName];
            }
        }
    }

    /// <summary>
    /// Null array elements are skipped, and elements that are not objects stop at the first step of
    /// RemoveProperty.
    /// </summary>
    private static void RemovePropertyFromCollection(JsonNode node, ArraySegment<string> collectionPath, ArraySegment<string> propertyPath, JsonSerializerOptions options)
    {
        foreach (var collection in FindCollections(node, collectionPath))
        {
            foreach (var element in collection)
            {
                if (element is not null)
                {
                    RemoveProperty(element, propertyPath, options);
                }
            }
        }
    }

    /// <summary>
    /// Breadth-first search in which each queue entry is a node plus the path still to follow, and
    /// only the first step of that path is taken per entry. A step into an object reads one
    /// property, and a step into an array reads that property from every object element, so a path
    /// can cross nested arrays. For ["groups","items"] on a root whose groups is an array, that
    /// array is queued with ["items"], and each group's items array is yielded. An empty path
    /// yields the node only if it is an array.
    /// </summary>
    private static IEnumerable<JsonArray> FindCollections(JsonNode rootNode, ArraySegment<string> rootPath)
    {
        var queue = new Queue<(JsonNode Node, ArraySegment<string> Path)>();
        queue.Enqueue((rootNode, rootPath));

        while (queue.TryDequeue(out var pair))
        {
            var (currentNode, path) = pair;
            if (path.Count == 0 && currentNode is JsonArray collection)
            {
                yield return collection;
                continue;
            }

            var lastIndex = path.Count - 1;
            for (int i = 0; i < path.Count; i++)
            {
                var propertyName = path[i];

                if (currentNode is JsonObject currentObject)
                {
                    var property = currentObject[propertyName];
                    if (property is null)
                    {
                        break;
                    }

                    // A final step that lands on a non-array is queued with an empty path and then
                    // yields nothing.
                    if (i == lastIndex && property is JsonArray propertyCollection)
                    {
                        yield return propertyCollection;
                    }
                    else
                    {
                        queue.Enqueue((property, path[(i + 1)..]));
                    }
                }
                else if (currentNode is JsonArray currentCollection)
                {
                    foreach (var item in currentCollection)
                    {
                        if (item is JsonObject itemObject)
                        {
                            var property = itemObject[propertyName];
                            if (property is not null)
                            {
                                if (i == lastIndex && property is JsonArray propertyCollection)
                                {
                                    yield return propertyCollection;
                                }
                                else
                                {
                                    queue.Enqueue((property, path[(i + 1)..]));
                                }
                            }
                        }
                    }
                }

                // Only the first step is handled here. The rest of the path goes with the queued
                // nodes.
                break;
            }
        }
    }

    /// <summary>
    /// After removing a property, check if the element from which the property was removed is empty and
    /// remove the empty element. Do the same recursively for all parenting elements.
    /// </summary>
    /// <param name="leaf">The element from which the property was removed.</param>
    /// <param name="path">The relative path to the element from <paramref name="leaf"/>.</param>
    /// <param name="options">Its naming policy converts the names in <paramref name="path"/>, as in RemoveProperty.</param>
    private static void PurgeEmptyParentObjects(JsonObject leaf, ArraySegment<string> path, JsonSerializerOptions options)
    {
        // Runs at most once per path step and stops at the first non-empty object. For leaf a.b
        // with path ["a","b"], an empty b is removed from a, then an empty a is removed from the
        // root.
        var current = leaf;
        for (int i = path.Count - 1; i >= 0; i--)
        {
            if (current.Count > 0)
            {
                return;
            }

            // When the parent is not an object, such as a collection element's parent array,
            // nothing is removed and current stays the same, so the remaining steps remove nothing
            // either.
            if (current.Parent is not JsonObject parent)
            {
                continue;
            }

            var propertyName = options.PropertyNamingPolicy?.ConvertName(path[i]) ?? path[i];
            parent.Remove(propertyName);

            current = parent;
        }
    }
}
