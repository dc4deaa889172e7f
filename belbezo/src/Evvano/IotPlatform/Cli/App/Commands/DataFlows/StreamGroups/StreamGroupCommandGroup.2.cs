using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

/// <summary>
/// Top-level "stream-group" group in the data-flows area, holding the stream group commands.
/// </summary>
[Name("stream-group"), Desc("Manage Stream Groups (Logical group of one or more streams.)"), TopLevel(Position = 1), Tag("data-flows")]
[NestedCommand<StreamGroupGetCommand>]
[NestedCommand<StreamGroupCreateOrUpdateCommand>]
[NestedCommand<StreamGroupDeleteCommand>]
[NestedCommand<StreamGroupGetSecretCommand>]
[NestedCommand<StreamGroupListCommand>]
public class StreamGroupCommandGroup : ICommandGroup
{ }
