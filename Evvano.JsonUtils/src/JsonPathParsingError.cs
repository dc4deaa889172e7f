/*
 * Parse failure details: message, offending character and its position.
 */
namespace Evvano.JsonUtils;

public readonly record struct JsonPathParsingError(string Description, char ActualChar, int Position);
