using System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Generated;

namespace Evvano.IotPlatform.Cli.App.Commands;

/// <summary>
/// Builds the command tree of this program from the generated discovery of the belbezo assembly.
/// </summary>
[CommandDiscovery]
public class CommandDiscovery : ICommandDiscovery
{
    public static void ConfigureCommands(RootCommand rootCommand, CommandSetup setup)
        => AssemblyDefaultCommandDiscovery_belbezo.ConfigureCommands(rootCommand, setup);
}
