using System.Collections.Generic;
using Zenbedex.System.CommandLine.Output.Internals;
using Zenbedex.System.CommandLine.Output.Json;
using Zenbedex.System.CommandLine.Output.Plain;

namespace Zenbedex.System.CommandLine.Output;

/// <summary>
/// Formatters are offered in the order they are added; the output and query options are added to
/// the root command only when turned on.
/// </summary>
public class OutputOptions
{
    /// <summary>
    /// Used when no output options are configured at all.
    /// </summary>
    internal static OutputFormatterDescriptor DefaultFormatterDescriptor { get; } = new(PlainFormatter.DefaultName, new PlainFormatterFactory());

    private List<OutputFormatterDescriptor>? _formatters;

    internal IReadOnlyList<OutputFormatterDescriptor>? Formatters => _formatters;

    public string? DefaultFormatter { get; set; }

    public bool UseOutputOption { get; set; }

    public string OutputOptionName { get; set; } = "output";

    /// <summary>
    /// May hold several aliases separated by commas, e.g. "o".
    /// </summary>
    public string? OutputOptionAlias { get; set; }

    public string OutputOptionDescription { get; set; } = "Output format.";

    public bool UseQueryOption { get; set; }

    public string QueryOptionName { get; set; } = "query";

    public string? QueryOptionAlias { get; set; }

    public string QueryOptionDescription { get; set; } = "JSON path selecting the part of the output to print, e.g. '$.items[0].name'.";

    public void AddPlain(string name, bool isDefault = false)
        => AddFormatter(name, isDefault, new PlainFormatterFactory());

    public void AddJson(string name, bool isDefault = false)
        => AddFormatter(name, isDefault, new JsonFormatterFactory());

    private void AddFormatter(string name, bool isDefault, IOutputFormatterFactory factory)
    {
        (_formatters ??= []).Add(new OutputFormatterDescriptor(name, factory));

        if (isDefault)
        {
            DefaultFormatter = name;
        }
    }
}
