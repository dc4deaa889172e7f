using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Nodes;
using Evvano.JsonUtils;

namespace Zenbedex.System.CommandLine.Output;

/// <summary>
/// A JSON path (e.g. "$.items[0].name") selecting the part of the output model to print.
/// </summary>
public readonly struct OutputQuery
{
    private readonly JsonPathInstance _path;

    private OutputQuery(JsonPathInstance path)
    {
        _path = path;
    }

    public static bool TryCreate(string expression, [NotNullWhen(true)] out OutputQuery? query, [NotNullWhen(false)] out string? error)
    {
        if (JsonPath.TryParse(expression, out var path, out var parsingError))
        {
            query = new OutputQuery(path.Value);
            error = null;
            return true;
        }

        query = null;
        error = parsingError.Value.Description;
        return false;
    }

    /// <summary>
    /// Returns the selected node of the tree, or null when the path finds nothing.
    /// </summary>
    public JsonNode? Execute(JsonNode root) => root.FindByPath(_path);
}
