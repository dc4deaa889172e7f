using System;

namespace Zenbedex.System.CommandLine.Output;

#nullable enable

public interface IOutputFormatter
{
    /// <param name="useStdErr">Normal output goes to <see cref="IConsole.Out"/> usually, if this is set to true, the output goes to <see cref="IConsole.Error"/>.</param>
    void FormatOutput(object model, OutputTransformer transformer, OutputQuery? query, bool useStdErr, ConsoleColor? color);
}
