using System.CommandLine;

namespace Zenbedex.System.CommandLine.Output.Plain;

public class PlainFormatterFactory : IOutputFormatterFactory
{
    private readonly PlainFormatterOptions? _options;

    public PlainFormatterFactory(PlainFormatterOptions? options = null)
    {
        _options = options;
    }

    public IOutputFormatter CreateFormatter(IConsole console, IServiceProvider serviceProvider)
    {
        // All formatters made here share this options instance. Null lets each one make its own
        // defaults.
        return new PlainFormatter(console, _options);
    }
}
