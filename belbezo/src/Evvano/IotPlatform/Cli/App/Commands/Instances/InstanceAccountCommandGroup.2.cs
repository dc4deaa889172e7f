using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

/// <summary>
/// Groups the instance account commands "use" and "forget".
/// </summary>
[Name("account")]
[Desc("Manage instance accounts")]
[NestedCommand<InstanceAccountUseCommand>()]
[NestedCommand<InstanceAccountForgetCommand>]
public class InstanceAccountCommandGroup : ICommandGroup;
