using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.Cli.App.Context;

/// <summary>
/// Either a resolved value or the message of an invalid command, never both.
/// </summary>
public class ContextResult<T>
{
    private ContextResult(T? value, string? error)
    {
        Value = value;
        Error = error;
    }

    [MemberNotNullWhen(true, nameof(Value))]
    [MemberNotNullWhen(false, nameof(Error))]
    public bool IsSuccess => Error is null;

    public T? Value { get; }

    public string? Error { get; }

    public static ContextResult<T> Success(T value) => new(value, null);

    public static ContextResult<T> InvalidCommand(string error) => new(default, error);
}

public static class ContextResult
{
    public static ContextResult<T> Success<T>(T value) => ContextResult<T>.Success(value);
}
