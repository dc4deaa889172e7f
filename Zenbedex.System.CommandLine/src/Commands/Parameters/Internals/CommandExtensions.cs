/*
 * Returns a command's full description only when it is a ForwardingCommand; any other command
 * yields null.
 */
using System.CommandLine;

namespace Zenbedex.System.CommandLine.Commands.Parameters.Internals;

internal static class CommandExtensions
{
    public static string? GetCommandFullDescription(this Command command)
    {
        return command is ForwardingCommand forwardingCommand
            ? forwardingCommand.FullDescription
            : null;
    }
}
