/*
 * Empty class carrying the attribute for the stream command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Command("data-flows", "stream", Description = "Manage Streams (Sequence of batches containing messages.)")]
public class StreamCommandGroup
{ }
