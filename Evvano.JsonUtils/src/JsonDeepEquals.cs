/*
 * Compares two JSON element trees and reports the first difference it finds, as a description plus
 * a path such as "$.items[2].name". The four public entry points differ in two ways: whether
 * actual objects may carry extra properties (DeepContains) and whether the mismatch detail is
 * returned. All of them call DeepEqualsCore. That method walks both trees together breadth-first,
 * queueing each pair of matching child elements with the path built so far, and stops at the first
 * mismatch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;

namespace Evvano.JsonUtils;

public static class JsonDeepEquals
{
    public static bool DeepEquals(this JsonElement actualDocument, JsonElement expectedDocument)
    {
        return DeepEqualsCore(actualDocument, expectedDocument, expectedDocumentCanBeSubset: false, out _);
    }

    public static bool DeepEquals(this JsonElement actualDocument, JsonElement expectedDocument, [NotNullWhen(false)] out JsonDeepEqualsMismatchInfo? mismatchInfo)
    {
        return DeepEqualsCore(actualDocument, expectedDocument, expectedDocumentCanBeSubset: false, out mismatchInfo);
    }

    /// <summary>
    /// Only objects may be a subset. Arrays must still have the same length and match element by
    /// element in order.
    /// </summary>
    public static bool DeepContains(this JsonElement actualDocument, JsonElement expectedDocument)
    {
        return DeepEqualsCore(actualDocument, expectedDocument, expectedDocumentCanBeSubset: true, out _);
    }

    public static bool DeepContains(this JsonElement actualDocument, JsonElement expectedDocument, [NotNullWhen(false)] out JsonDeepEqualsMismatchInfo? mismatchInfo)
    {
        return DeepEqualsCore(actualDocument, expectedDocument, expectedDocumentCanBeSubset: true, out mismatchInfo);
    }

    private static bool DeepEqualsCore(this JsonElement actualDocument, JsonElement expectedDocument, bool expectedDocumentCanBeSubset, [NotNullWhen(false)] out JsonDeepEqualsMismatchInfo? mismatchInfo)
    {
        // A queue makes the walk breadth-first, so every check on one level runs before any deeper
        // one, and the reported mismatch is the first in that order.
        Queue<Node> queue = new Queue<Node>();

        queue.Enqueue(new Node(actualDocument, expectedDocument, new JsonPathBuilder()));

        while (queue.Count > 0)
        {
            var (actualNode, expectedNode, path) = queue.Dequeue();

            // Kinds are compared first. True and false are separate kinds, so actual false against
            // expected true is reported here as a kind mismatch, not a value mismatch.
            if (actualNode.ValueKind != expectedNode.ValueKind)
            {
                mismatchInfo = new JsonDeepEqualsMismatchInfo($"Element should be '{expectedNode.ValueKind}' but is '{actualNode.ValueKind}'.", path.ToString());
                return false;
            }

            switch (expectedNode.ValueKind)
            {
                case JsonValueKind.Object:

                    int numberOfPropertiesInExpected = 0;
                    foreach (JsonProperty expectedProperty in expectedNode.EnumerateObject())
                    {
                        numberOfPropertiesInExpected++;

                        JsonPathBuilder propertyPath = path.WithProperty(expectedProperty.Name);

                        // Only names present in expected are looked up, so in DeepContains extra
                        // actual properties are never visited.
                        if (!actualNode.TryGetProperty(expectedProperty.Name, out JsonElement actualProperty))
                        {
                            mismatchInfo = new JsonDeepEqualsMismatchInfo($"Expected property '{expectedProperty.Name}' not found.", propertyPath.ToString());
                            return false;
                        }

                        queue.Enqueue(new Node(actualProperty, expectedProperty.Value, propertyPath));
                    }

                    // This runs after every expected name was found. With actual {"a":1,"b":2} and
                    // expected {"a":1}, the result is "should be 1 but is 2" at this object's
                    // path, and the queued children are never compared.
                    if (!expectedDocumentCanBeSubset)
                    {
                        int actualNumberOfProperties = GetNumberOfProperties(actualNode);
                        if (numberOfPropertiesInExpected != actualNumberOfProperties)
                        {
                            mismatchInfo = new JsonDeepEqualsMismatchInfo($"Number of object properties should be {numberOfPropertiesInExpected} but is {actualNumberOfProperties}.", path.ToString());
                            return false;
                        }
                    }

                    break;

                case JsonValueKind.Array:

                    int expectedArrayLength = expectedNode.GetArrayLength();
                    int actualArrayLength = actualNode.GetArrayLength();

                    if (expectedArrayLength != actualArrayLength)
                    {
                        mismatchInfo = new JsonDeepEqualsMismatchInfo($"Lenght of the array should be of {expectedArrayLength} but is {actualArrayLength}.", path.ToString());
                        return false;
                    }

                    // Elements are paired by position, so the same values in a different order
                    // fail on the first differing index.
                    for (int i = 0; i < expectedArrayLength; i++)
                    {
                        // As array elements are not uniquely identifiable, we need to populate contextual information about
                        // whole path separatelly. Each superset path will basically be repeated as many times as the number of array elements.
                        JsonPathBuilder arrayElementPath = path.WithArrayIndex(i);

                        JsonElement expectedArrayNode = expectedNode[i];
                        JsonElement actualArrayNode = actualNode[i];
                        queue.Enqueue(new Node(actualArrayNode, expectedArrayNode, arrayElementPath));
                    }
                    break;

                default:
                    // Strings, numbers, booleans and null are compared by their raw source text,
                    // so 1 and 1.0, or an escaped character and its plain form, count as
                    // different.
                    string actualText = actualNode.GetRawText();
                    string expectedText = expectedNode.GetRawText();

                    if (expectedText == actualText)
                    {
                        // Equal leaf: go on with the next queued pair.
                        continue;
                    }

                    mismatchInfo = new JsonDeepEqualsMismatchInfo($"Value should be {expectedText} but is {actualText}.", path.ToString());
                    return false;
            }
        }

        // Reached only when the queue empties without any mismatch.
        mismatchInfo = default;
        return true;
    }

    /// <summary>
    /// Counts by enumerating every property of the object; the using disposes the enumerator.
    /// </summary>
    private static int GetNumberOfProperties(JsonElement element)
    {
        using var objectEnumerator = element.EnumerateObject();
        return objectEnumerator.Count();
    }

    /// <summary>
    /// One pending comparison: the actual and expected elements at the same position, and the path
    /// used in any mismatch message.
    /// </summary>
    private readonly record struct Node(JsonElement Actual, JsonElement Expected, JsonPathBuilder Path);
}
