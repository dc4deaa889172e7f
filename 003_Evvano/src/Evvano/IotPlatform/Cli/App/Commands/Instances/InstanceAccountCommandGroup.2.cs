using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

/// <summary>
/// Only "use" is nested here, so the forget account command is not reachable through this group.
/// </summary>
[Name("account")]
[Desc("Manage instance accounts")]
[NestedCommand<InstanceAccountUseCommand>()]
public class InstanceAccountCommandGroup : ICommandGroup;
