using Spectre.Console;

namespace Zenbedex.System.CommandLine.Output.Plain;

public class PlainFormatterOptions
{
    public bool RenderNullValues { get; set; }

    /// <summary>
    /// Null keeps the default bold property names.
    /// </summary>
    public Style? PropertyNameStyle { get; set; }

    /// <summary>
    /// Nested objects deeper than this are left out; 0 to 128.
    /// </summary>
    public int MaxNestingLevel { get; set; } = 128;
}
