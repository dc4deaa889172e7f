/*
 * Creates a JSON formatter for a given console, passing the same shared options, or null for plain
 * defaults, to each one.
 */
using System.CommandLine;
using System.Text.Json;

namespace Zenbedex.System.CommandLine.Output.Json;

public class JsonFormatterFactory : IOutputFormatterFactory
{
    private readonly JsonFormatterOptions _options;

    public JsonFormatterFactory(JsonFormatterOptions options = null)
    {
        _options = options;
    }

    public IOutputFormatter CreateFormatter(IConsole console, IServiceProvider serviceProvider)
    {
        return new JsonFormatter(_options, console);
    }
}
