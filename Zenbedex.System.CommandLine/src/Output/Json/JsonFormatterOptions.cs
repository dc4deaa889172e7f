/*
 * Holds an optional callback that adjusts the JSON serializer settings after defaults.
 */
using System.Text.Json;

namespace Zenbedex.System.CommandLine.Output.Json;

public class JsonFormatterOptions
{
    public Action<JsonSerializerOptions> ConfigureJsonOptions { get; set; }
}
