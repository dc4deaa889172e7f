using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

/// <summary>
/// Position 4 orders this group among top-level commands.
/// </summary>
[Name("instance")]
[Desc("Manage the local configuration for IoT Platform instance and account")]
[TopLevel(Position = 4)]
[Tag("other")]
[NestedCommand<InstanceShowCommand>]
[NestedCommand<InstanceListCommand>]
[NestedCommand<InstanceForgetCommand>]
[NestedCommand<InstanceUseCommand>]
[NestedCommandGroup<InstanceAccountCommandGroup>]
public class InstanceCommandGroup : ICommandGroup;
