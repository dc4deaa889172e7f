/*
 * Turns JSON nodes into plain cell text for the plain renderers. Primitive values become their
 * serialized text, and strings are shown unquoted. Arrays become a comma-separated line of their
 * leading primitive items. Objects yield null so callers can skip them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Spectre.Console;

namespace Zenbedex.System.CommandLine.Output.Plain.Internals;

// Utilities that don't fit in any of:
//  -> Plain formatter
//  -> Plain formatter renderers
//  -> Framework
internal static class PlainFormatterUtils
{
    const string _ellipsis = "...";

    public static string SerializePrimitiveValue(JsonElement value, JsonSerializerOptions jsonOptions)
    {
        string jsonValue;

        // Strings are taken raw, so "abc" prints as abc rather than "abc".
        if (value.ValueKind == JsonValueKind.String)
        {
            jsonValue = value.GetString()
                ?? throw new InvalidOperationException("String value is null unexpectedly.");
        }
        else
        {
            // Numbers, booleans and null are written as JSON text, such as 3.5, true or null.
            jsonValue = JsonSerializer.Serialize(value, jsonOptions);
        }

        return jsonValue;
    }

    public static bool TryGetPrimitiveValue(
        JsonNode node,
        [NotNullWhen(returnValue: true)] out JsonElement? result
    )
    {
        if (node is not JsonValue jsonValue)
        {
            result = null;
            return false;
        }

        // The value is read as a JsonElement, and its kind then decides whether it counts as
        // primitive.
        JsonElement jsonValueAsElement = jsonValue.GetValue<JsonElement>();

        // JSON null counts as primitive, so it is rendered as the text null.
        bool isPrimitiveValue = jsonValueAsElement.ValueKind switch
        {
            JsonValueKind.String => true,
            JsonValueKind.Number => true,
            JsonValueKind.Object => false,
            JsonValueKind.Array => false,
            JsonValueKind.True => true,
            JsonValueKind.False => true,
            JsonValueKind.Null => true,
            JsonValueKind.Undefined => false
        };

        if (isPrimitiveValue)
        {
            result = jsonValueAsElement;
            return true;
        }
        else
        {
            result = null;
            return false;
        }
    }

    // The JSON can't hot be null itself :)
    public static Text? GetValue(JsonNode item, JsonSerializerOptions jsonOptions)
    {
        // Primitive values are checked first, then arrays, and any other node yields null.
        if (TryGetPrimitiveValue(item, out var primitiveValue))
        {
            return new(SerializePrimitiveValue(primitiveValue.Value, jsonOptions));
        }

        switch (item)
        {
            case JsonArray arrayItem:
                return GetValueFromArray(arrayItem, jsonOptions);

            default:
                return null;
        }
    }

    private static Text? GetValueFromArray(JsonArray array, JsonSerializerOptions jsonOptions)
    {
        StringBuilder? valueBuilder = null;

        for (int i = 0; i < array.Count; i++)
        {
            var item = array[i];
            // Null entries are skipped without adding a separator.
            if (item is null)
            {
                continue;
            }

            if (!TryGetPrimitiveValue(item, out var jsonValue))
            {
                // The first non-primitive item stops the scan, so later items are dropped: [1, {},
                // 2] gives "1".
                break;
            }

            string itemValue = SerializePrimitiveValue(jsonValue.Value, jsonOptions);
            bool isFirst = valueBuilder is null;

            valueBuilder ??= new StringBuilder();

            if (!isFirst)
            {
                valueBuilder.Append(", ");
            }

            valueBuilder.Append(itemValue);
        }

        // An empty array or one with no leading primitive items yields null, for example [] or
        // [{}]. [1, "a", null, true] gives "1, a, true".
        if (valueBuilder is null)
        {
            return null;
        }

        return new Text(valueBuilder.ToString());
    }
}
