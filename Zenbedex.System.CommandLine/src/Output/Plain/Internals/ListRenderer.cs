/*
 * Prints a JSON array as a borderless Spectre.Console table. The first non-null item decides the
 * layout. An object yields one column per property that holds a value, an array or (when enabled)
 * null. An array or primitive yields a single headerless column. Each item then becomes one row,
 * and cell text comes from the shared primitive and array helpers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using Spectre.Console;
using Spectre.Console.Rendering;

namespace Zenbedex.System.CommandLine.Output.Plain.Internals;

internal class ListRenderer
{
    readonly PlainFormatterOptions _formattingOptions;
    readonly JsonSerializerOptions _jsonOptions;

    private readonly Style _columnHeaderStyle = new(decoration: Decoration.Bold);

    public ListRenderer(PlainFormatterOptions formattingOptions, JsonSerializerOptions jsonOptions)
    {
        _formattingOptions = formattingOptions;
        _jsonOptions = jsonOptions;
    }

    public void Render(JsonArray rootJsonArray, IAnsiConsole console)
    {
        TableDescriptor? tableDescriptor = ExtractTableDescriptor(rootJsonArray);
        if (tableDescriptor == null)
        {
            // Reached when the array is empty or holds only nulls.
            console.WriteLine("List is empty.");
            return;
        }

        var table = CreateTable(tableDescriptor.Value);

        foreach (var item in rootJsonArray)
        {
            if (item != null)
            {
                AddRow(table, tableDescriptor.Value, item);
            }
        }

        console.Write(table);
    }

    private void AddRow(Table table, TableDescriptor tableDescriptor, JsonNode itemJson)
    {
        // Single-column mode: objects yield null text and add no row, arrays become comma-joined
        // text.
        if (tableDescriptor.Columns is null)
        {
            var text = PlainFormatterUtils.GetValue(itemJson, _jsonOptions);

            if (text != null)
            {
                table.AddRow(text);
            }

            return;
        }

        var values = EnumerateRowValues(tableDescriptor, itemJson);
        table.AddRow(values);
    }

    private IEnumerable<Text> EnumerateRowValues(TableDescriptor tableDescriptor, JsonNode itemJson)
    {
        if (tableDescriptor.Columns is null)
        {
            yield break;
        }

        foreach (var column in tableDescriptor.Columns)
        {
            var value = column.Selector(itemJson);
            var text = value is not null ? PlainFormatterUtils.GetValue(value, _jsonOptions) : null;
            // Long values wrap onto further lines within their column instead of being cut off.
            text?.Fold();
            // Missing or unrenderable values become empty cells, so every row keeps one cell per
            // column.
            yield return text ?? Text.Empty;
        }
    }

    private static InvalidOperationException UnexpectedNodeKind(JsonNode jsonNode) => new("Unexpected node kind: " + jsonNode.GetType());

    private TableDescriptor? ExtractTableDescriptor(JsonArray rootJsonArray)
    {
        // Only the first non-null item is inspected, and every later row is read through its
        // columns.
        foreach (var item in rootJsonArray)
        {
            if (item is null)
            {
                continue;
            }

            if (item is JsonObject obj)
            {
                List<ColumnDescriptor>? columns = null;

                foreach (var (key, value) in obj)
                {
                    // Because && binds tighter, this is (null and RenderNullValues) or a value or
                    // array, so nested objects never become columns.
                    var shouldRenderProperty = value is null && _formattingOptions.RenderNullValues ||
                        value is JsonValue or JsonArray;

                    if (shouldRenderProperty)
                    {
                        columns ??= new(obj.Count);
                        // The selector captures the key, and a row that is not an object or lacks
                        // that key yields null.
                        columns.Add(new ColumnDescriptor(key, jo => jo is JsonObject row ? row[key] : null));
                    }
                }

                // Returning a TableDescriptor is nullable, in which case we assume that all properties are null-valued
                // and thus not rendered (when we don't render null-values) or they are all null-valued anyways.
                return new TableDescriptor(columns);
            }

            if (item is JsonArray)
            {
                return new TableDescriptor(null);
            }
            if (item is JsonValue)
            {
                return new TableDescriptor(null);
            }

            // Reached only for a node kind other than object, array or value.
            throw UnexpectedNodeKind(item);
        }

        return null;
    }

    private Table CreateTable(TableDescriptor tableDescriptor)
    {
        var table = new Table().NoBorder();

        if (tableDescriptor.Columns is null)
        {
            table.AddColumn(new TableColumn(Text.Empty)).HideHeaders();
        }
        else
        {
            for (int i = 0; i < tableDescriptor.Columns.Count; i++)
            {
                var column = tableDescriptor.Columns[i];
                // The configured style overrides the default bold header.
                var columnHeaderStyle = _formattingOptions.PropertyNameStyle ?? _columnHeaderStyle;

                var tableColumn = new TableColumn(new Text(column.Name, columnHeaderStyle));

                // Two spaces separate adjacent columns, and the last column gets no trailing gap.
                if (i != tableDescriptor.Columns.Count - 1)
                {
                    tableColumn = tableColumn.PadRight(2);
                }

                table.AddColumn(tableColumn);
            }

            table.ShowHeaders();
            // Leaves a blank line between the headers and the first data row.
            table.AddEmptyRow();
        }

        return table;
    }

    private readonly record struct TableDescriptor(List<ColumnDescriptor>? Columns);
    private readonly record struct ColumnDescriptor(string Name, Func<JsonNode, JsonNode?> Selector);
}
