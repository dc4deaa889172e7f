/*
 * Serializes a command's result model to JSON and writes it to the console's standard output or
 * error stream. The model is turned into a mutable JSON node tree first, so an optional
 * transformer and then an optional query can reshape it before printing. The serializer settings
 * come from fixed defaults with an optional caller callback applied on top. A final result that is
 * a single string is printed bare, and anything else is printed as indented JSON.
 */
using System.CommandLine;
using System.CommandLine.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Zenbedex.System.CommandLine.Output.Json;

public class JsonFormatter : IOutputFormatter
{
    readonly IConsole _console;

    public const string DefaultName = "json";

    private readonly JsonSerializerOptions _jsonOptions;

    public JsonFormatter(JsonFormatterOptions options, IConsole console)
    {
        _console = console;
        // Defaults are built first and the callback runs afterwards, so callers can override any
        // default, including the converter list.
        _jsonOptions = CreateDefaultJsonOptions();

        options?.ConfigureJsonOptions?.Invoke(_jsonOptions);
    }

    public static JsonSerializerOptions CreateDefaultJsonOptions()
    {
        // Camel-case names, indentation, relaxed escaping so non-ASCII text prints as-is, string
        // enums and custom converters for time spans and file or directory info.
        return new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            WriteIndented = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            DefaultIgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Never,
            Converters =
            {
                new global::System.Text.Json.Serialization.JsonStringEnumConverter(),
                Converters.KubernetesTimeSpanJsonConverter.Instance,
                Converters.FileInfoJsonConverter.Instance,
                Converters.DirectoryInfoJsonConverter.Instance
            }
        };
    }

    public void FormatOutput(
        object model,
        OutputTransformer transformer,
        OutputQuery? query,
        bool useStdErr,
        ConsoleColor? color)
    {
        var json = JsonSerializer.SerializeToNode(model, _jsonOptions);

        // The transformer edits the node tree in place, so it must run before the query reads that
        // tree.
        if (json is not null && transformer is not null)
        {
            // Transform JSON nodes according to the option values
            JsonOutputTransformer.Transform(json, transformer, _jsonOptions);
        }

        if (json is not null && query.HasValue)
        {
            // The query may return a different node, such as a sub-tree or a single value, which
            // replaces the tree.
            json = query.Value.Execute(json);
        }

        string jsonStr;

        // For example, a query that selects a string "abc" prints abc without JSON quotes.
        if (json is JsonValue jsonValue && jsonValue.TryGetValue<string>(out var stringValue))
        {
            jsonStr = stringValue;
        }
        else
        {
            jsonStr = JsonSerializer.Serialize(json, _jsonOptions);
        }

        StandardStreamWriter.WriteLine(useStdErr ? _console.Error : _console.Out, jsonStr);
    }
}
