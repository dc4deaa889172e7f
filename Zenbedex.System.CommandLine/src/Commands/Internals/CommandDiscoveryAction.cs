/*
 * Callback given the root command and a CommandSetup value.
 */
using System.CommandLine;

namespace Zenbedex.System.CommandLine.Commands.Internals
{
    internal delegate void CommandDiscoveryAction(RootCommand rootCommand, CommandSetup behavior);
}
