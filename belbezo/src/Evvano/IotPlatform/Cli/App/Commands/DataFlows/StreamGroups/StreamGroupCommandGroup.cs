/*
 * Empty class carrying the attribute for the stream-group command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Command("data-flows", "stream-group", Description = "Manage Stream Groups (Logical group of one or more streams.)")]
public class StreamGroupCommandGroup
{ }
