using System.CommandLine;
using System.CommandLine.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using Zenbedex.System.CommandLine.Output.Json;
using Zenbedex.System.CommandLine.Output.Plain.Internals;
using Spectre.Console;

namespace Zenbedex.System.CommandLine.Output.Plain;

/// <summary>
/// Prints the model as text: an array as a table, an object as key/value lines and a single value
/// as it is. The model is serialized as the JSON formatter does, so transformers and queries work
/// the same.
/// </summary>
public class PlainFormatter : IOutputFormatter
{
    public const string DefaultName = "plain";

    private readonly IConsole _console;
    private readonly PlainFormatterOptions _options;
    private readonly JsonSerializerOptions _jsonOptions = JsonFormatter.CreateDefaultJsonOptions();

    public PlainFormatter(IConsole console, PlainFormatterOptions? options = null)
    {
        _console = console;
        _options = options ?? new PlainFormatterOptions();
    }

    /// <summary>
    /// A Spectre console writing to the given console's output or error stream, with no escape
    /// codes when that stream is redirected.
    /// </summary>
    public static IAnsiConsole CreateConsole(IConsole console, bool useStdErr, PlainFormatterOptions? options)
    {
        var writer = StandardStreamWriter.CreateTextWriter(useStdErr ? console.Error : console.Out);
        var redirected = useStdErr ? console.IsErrorRedirected : console.IsOutputRedirected;
        return AnsiConsole.Create(new AnsiConsoleSettings
        {
            Out = new AnsiConsoleOutput(writer),
            Ansi = redirected ? AnsiSupport.No : AnsiSupport.Detect,
            ColorSystem = redirected ? ColorSystemSupport.NoColors : ColorSystemSupport.Detect,
        });
    }

    public void FormatOutput(object model, OutputTransformer transformer, OutputQuery? query, bool useStdErr, ConsoleColor? color)
    {
        var json = JsonSerializer.SerializeToNode(model, _jsonOptions);

        if (json is not null && transformer is not null)
        {
            JsonOutputTransformer.Transform(json, transformer, _jsonOptions);
        }

        if (json is not null && query.HasValue)
        {
            json = query.Value.Execute(json);
        }

        var console = CreateConsole(_console, useStdErr, _options);

        switch (json)
        {
            case JsonArray array:
                new ListRenderer(_options, _jsonOptions).Render(array, console);
                break;
            case JsonObject obj:
                new ObjectRenderer(_options, _jsonOptions).Render(obj, console);
                break;
            case JsonValue value when PlainFormatterUtils.TryGetPrimitiveValue(value, out var primitive):
                var style = color is null ? Style.Plain : new Style(Color.FromConsoleColor(color.Value));
                console.WriteLine(PlainFormatterUtils.SerializePrimitiveValue(primitive.Value, _jsonOptions), style);
                break;
        }
    }
}
