using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

/// <summary>
/// Only the get command is nested here, so the other stream group commands are reachable only where
/// they are registered separately.
/// </summary>
[Name("stream-group"), Desc("Manage Stream Groups (Logical group of one or more streams.)"), TopLevel(Position = 1), Tag("data-flows")]
[NestedCommand<StreamGroupGetCommand>]
public class StreamGroupCommandGroup : ICommandGroup
{ }
