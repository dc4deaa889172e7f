/*
 * Holds one step of a parsed JSON path, either a property name or an array index (a number or a
 * wildcard). The private constructors ensure that exactly one of the two is set.
 */
using System;

namespace Evvano.JsonUtils;

/// <summary>
/// Represents either the property name or array index component of a JSON path.
/// </summary>
public readonly struct JsonPathComponent
{
    public const StringComparison DefaultPropertyNameComparison = StringComparison.Ordinal;

    private readonly ReadOnlyMemory<char>? _propertyName;
    private readonly JsonPathIndex? _index;

    public static JsonPathComponent ForIndexWildcard() => new JsonPathComponent(JsonPathIndex.Wildcard());

    public static JsonPathComponent ForIndex(int index) => new JsonPathComponent(JsonPathIndex.WithValue(index));

    public static JsonPathComponent ForIndex(JsonPathIndex index) => new JsonPathComponent(index);

    public static JsonPathComponent ForProperty(ReadOnlyMemory<char> propertyName) => new JsonPathComponent(propertyName);

    private JsonPathComponent(JsonPathIndex index)
    {
        _propertyName = null;
        _index = index;
    }

    private JsonPathComponent(ReadOnlyMemory<char> propertyName)
    {
        // An empty name is rejected, so a component with a name always has at least one character.
        if (propertyName.IsEmpty)
        {
            throw new ArgumentException("Property name cannot be empty.", nameof(propertyName));
        }

        _propertyName = propertyName;
        _index = null;
    }

    public ReadOnlyMemory<char>? PropertyName => _propertyName;

    public JsonPathIndex? Index => _index;

    public bool IsPropertyMatch(ReadOnlySpan<char> propertyName, StringComparison comparison = DefaultPropertyNameComparison)
    {
        if (PropertyName == null)
        {
            return false;
        }

        // Ordinal by default; with OrdinalIgnoreCase, "Name" also matches "name". Index components
        // never match a name.
        return PropertyName.Value.Span.Equals(propertyName, comparison);
    }

    /// <summary>
    /// A property component whose text is exactly "$" marks the path root.
    /// </summary>
    internal bool IsPathRootProperty => PropertyName?.Span.SequenceEqual(JsonPath.PathRoot) is true;

    /// <summary>
    /// A null PropertyName formats as empty, so index components print as "[3]" or "[*]", and
    /// property components print as the bare name.
    /// </summary>
    public override string ToString()
    {
        if (Index is not { } index)
        {
            return $"{PropertyName}";
        }

        return $"{PropertyName}[{index}]";
    }
}
