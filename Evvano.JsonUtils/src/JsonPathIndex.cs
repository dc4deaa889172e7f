using System;
using System.Diagnostics.CodeAnalysis;
using static System.ArgumentOutOfRangeException;

namespace Evvano.JsonUtils;

/// <summary>
/// Represents an index in the JSON path. The index can be either a number or a wildcard.
/// </summary>
public readonly struct JsonPathIndex
{
    private readonly int? _value;
    private readonly bool _isWildcard;

    public int? Value => _value;

    /// <summary>
    /// A value is set exactly when IsWildcard is false; a default-constructed instance breaks this,
    /// with no value and no wildcard.
    /// </summary>
    [MemberNotNullWhen(false, nameof(Value))]
    public bool IsWildcard => _isWildcard;

    private JsonPathIndex(int? value, bool isWildcard)
    {
        _value = value;
        _isWildcard = isWildcard;
    }

    public static JsonPathIndex WithValue(int value)
    {
        // Negative indexes throw ArgumentOutOfRangeException; zero is allowed.
        ThrowIfLessThan(value, 0);

        return new JsonPathIndex(value, false);
    }

    public static JsonPathIndex Wildcard()
    {
        return new JsonPathIndex(null, true);
    }

    public override string ToString()
    {
        return IsWildcard ? JsonPath.IndexWildcard : Value!.Value.ToString();
    }
}
