/*
 * Whether stream items are concatenated, and if so, with or without newline separators.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

public enum StreamConcatenationMode
{
    None,
    WithNewLines,
    WithoutNewLines
}
