using System.Diagnostics.CodeAnalysis;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

/// <summary>
/// An Error that is not null marks a failure, and Value is then default.
/// </summary>
public readonly struct ArgumentParsingResult<T>
{
    /// <summary>
    /// Gets a successfully parsed value.
    /// </summary>
    internal T? Value { get; init; }

    /// <summary>
    /// Gets a parsing error.
    /// </summary>
    internal string? Error { get; init; }
}
