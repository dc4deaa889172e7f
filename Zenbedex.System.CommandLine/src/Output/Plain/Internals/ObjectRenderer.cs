using System.Text.Json;
using System.Text.Json.Nodes;
using Spectre.Console;
using Spectre.Console.Rendering;

namespace Zenbedex.System.CommandLine.Output.Plain.Internals;

/// <summary>
/// Renders a JSON object as key/value lines, one single-row table per property, with nested objects
/// indented two spaces per level.
/// </summary>
internal class ObjectRenderer
{
    private readonly JsonSerializerOptions _jsonOptions;
    private readonly Style _keyStyle;
    // Maximum nesting level of objects that will be rendered, anything beyond this level will be omitted.
    // Nesting level of 0 is the root object.
    private readonly int _maxNestingLevel;
    private readonly bool _renderNullValues;

    public ObjectRenderer(PlainFormatterOptions formattingOptions, JsonSerializerOptions jsonOptions)
    {
        _jsonOptions = jsonOptions;

        _keyStyle = formattingOptions.PropertyNameStyle ?? new Style(decoration: Decoration.Bold);
        _maxNestingLevel = ResolveMaxNestingLevel(formattingOptions.MaxNestingLevel);
        _renderNullValues = formattingOptions.RenderNullValues;
    }

    public void Render(JsonObject rootJsonObject, IAnsiConsole console)
    {
        var rows = new List<Table>();
        RenderObject(rootJsonObject, rows, 0);

        var renderable = new Rows(rows);

        console.Write(renderable);
    }

    private void RenderObject(JsonObject rootJsonObject, List<Table> rows, int nestingLevel)
    {
        if (nestingLevel > _maxNestingLevel)
        {
            return;
        }

        // Keys are padded only to the longest key of this object, so alignment holds within one
        // level, not across levels.
        var maxKeyLength = GetMaxKeyLenght(rootJsonObject);

        // Leading whitespace before the property name to express hierarchy.
        var leadingWhitespaceCount = 2 * nestingLevel;
        // Max width available for the key (name of the property in the JSON object).
        // Values are padded to to this width (if present).
        // " :" is there to mimick the formatting of the YAML.
        var maxKeyTotalWidth = maxKeyLength + leadingWhitespaceCount + " :".Length + 1;
        // For "id" and "name" at level 1, maxKeyLength is 4, leading whitespace 2 and key width 4
        // + 2 + 2 + 1 = 9.
        var leadingPadding = new Padding(leadingWhitespaceCount, 0, 1, 0);

        // Up to 256 characters are stack-allocated; longer keys use a heap array to avoid
        // overflowing the stack.
        Span<char> whitespaceBuffer = maxKeyLength <= 256 ? stackalloc char[maxKeyLength] : new char[maxKeyLength];
        whitespaceBuffer.Fill(' ');

        foreach (var (propertyName, propertyValue) in rootJsonObject)
        {
            if (propertyValue is null && !_renderNullValues)
            {
                continue;
            }

            // Never negative, since maxKeyLength was taken from these same keys under the same
            // null filter.
            var whitespaseCount = maxKeyLength - propertyName.Length;

            var renderablePropertyName = new Padder(new Text($"{propertyName}{whitespaceBuffer[..whitespaseCount]}{" :"}", _keyStyle), leadingPadding);

            if (propertyValue is JsonObject childObject)
            {
                // The parent key gets a row of its own without a value column; its children follow
                // at the next level.
                AddPropertyRow(renderablePropertyName, null, maxKeyTotalWidth, rows);

                RenderObject(childObject, rows, nestingLevel + 1);
            }
            else if (propertyValue is null)
            {
                if (_renderNullValues)
                {
                    AddPropertyRow(renderablePropertyName, Text.Empty, maxKeyTotalWidth, rows);
                }
            }
            else
            {
                var text = PlainFormatterUtils.GetValue(propertyValue, _jsonOptions);

                if (text != null)
                {
                    AddPropertyRow(renderablePropertyName, text, maxKeyTotalWidth, rows);
                }
            }
        }
    }

    private int GetMaxKeyLenght(JsonObject rootJsonObject)
    {
        var maxKeyLength = 0;
        foreach (var (propertyName, propertyValue) in rootJsonObject)
        {
            if (propertyValue is null && !_renderNullValues)
            {
                continue;
            }

            if (propertyName.Length > maxKeyLength)
            {
                maxKeyLength = propertyName.Length;
            }
        }
        return maxKeyLength;
    }

    private static void AddPropertyRow(Padder key, IRenderable? value, int keyWidth, List<Table> rows)
    {
        // Because we individually pad the key names, they should all have the same width.
        // They will all have either <keyWidth> characters or maybe one or two characters more.

        // All value columns should have the same width.
        // Some will actually be empty, some will not be but those that are not take the maxKeyWidth space
        // because they are padded already?

        var keyColumn = new TableColumn(Text.Empty).Width(keyWidth);
        var keyValueTable = new Table().NoBorder().HideHeaders().AddColumn(keyColumn);

        if (value is null)
        {
            keyValueTable.AddRow(key);
        }
        else
        {
            keyValueTable.AddColumn(new TableColumn(Text.Empty));

            keyValueTable.AddRow(key, value);
        }

        rows.Add(keyValueTable);
    }

    private static int ResolveMaxNestingLevel(int valueFromOptions)
    {
        // Accepted range is 0 to 128; 0 renders only the root object's properties and skips every
        // nested one.
        ArgumentOutOfRangeException.ThrowIfNegative(valueFromOptions);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(valueFromOptions, 128);
        return valueFromOptions;
    }
}
