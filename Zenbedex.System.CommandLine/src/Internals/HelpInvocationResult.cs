/*
 * Writes help for the parsed command to the console's standard output, using the context's
 * HelpBuilder and therefore any customizations registered on it.
 */
using System.CommandLine.Invocation;
using System.CommandLine.Help;
using System.CommandLine.IO;
using System.Threading.Tasks;

using Task = System.Threading.Tasks.Task;

namespace Zenbedex.System.CommandLine.Internals;

internal class HelpInvocationResult : IInvocationResult
{
    public void Apply(InvocationContext context)
    {
        var output = context.Console.Out.CreateTextWriter();
        var command = context.ParseResult.CommandResult.Command;
        var helpContext = new HelpContext(context.HelpBuilder, command, output, context.ParseResult);
        context.HelpBuilder.Write(helpContext);
    }
}
