/*
 * The legacy enum puts None first, shifting numeric values, so casting between the two enums by
 * number misaligns them.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation;

public enum StreamConcatenationMode
{
    WithNewLines,
    WithoutNewLines
}

public enum StreamConcatenationModeLegacy
{
    None,
    WithNewLines,
    WithoutNewLines
}
