namespace Evvano.JsonUtils;

/// <summary>
/// Represents an information about a mismatch between two <see cref="System.Text.Json.JsonElement"/> instances.
/// </summary>
/// <param name="Description">The description of the mismatch, for example: "Value should be 1234, but is 5678."</param>
/// <param name="Path">The JSON path to the element where the mismatch occurred.</param>
public readonly record struct JsonDeepEqualsMismatchInfo(string Description, string Path);
