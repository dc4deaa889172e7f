using System;

namespace Evvano.JsonUtils;

/// <summary>
/// Carries the offending character and its position so TryParse can return them without throwing.
/// </summary>
public class JsonPathFormatException : FormatException
{
    public JsonPathFormatException(string message, char actualChar, int position) : base(message)
    {
        ActualChar = actualChar;
        Position = position;
    }

    /// <summary>
    /// Represents the character that was actually found at the error position.
    /// </summary>
    public char ActualChar { get; }

    /// <summary>
    /// The position in the path where the error occurred.
    /// </summary>
    public int Position { get; }
}
