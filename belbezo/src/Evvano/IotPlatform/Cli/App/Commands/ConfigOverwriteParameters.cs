using Zenbedex.System.CommandLine.Commands.Parameters;

namespace Evvano.IotPlatform.Cli.App.Commands;

/// <summary>
/// Options that pick the instance and the workspace a command works on instead of the configured
/// defaults.
/// </summary>
[CommandParameters]
public class ConfigOverwriteParameters
{
    [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
    public string? InstanceLabel { get; init; }

    [Option("workspace", Alias = "-w", Description = "Workspace ID / Name")]
    public string? Workspace { get; init; }
}
