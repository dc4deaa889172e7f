using System.Reflection;
using Zenbedex.System.CommandLine.Builder.Internals;

namespace Zenbedex.System.CommandLine;

public static class CliApplication
{
    /// <summary>
    /// The root command is named after the entry assembly, i.e. the program's name.
    /// </summary>
    public static ICliApplication Create() => new BuildableCliApplication(Assembly.GetEntryAssembly()!.GetName().Name!);
}
