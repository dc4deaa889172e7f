using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

/// <summary>
/// Position 4 orders this group among top-level commands; list and forget are not nested here, so
/// they are not reachable through it.
/// </summary>
[Name("instance")]
[Desc("Manage the local configuration for IoT Platform instance and account")]
[TopLevel(Position = 4)]
[Tag("other")]
[NestedCommand<InstanceShowCommand>]
[NestedCommandGroup<InstanceAccountCommandGroup>]
public class InstanceCommandGroup : ICommandGroup;
