/*
 * Exposes a parsed path as a read-only list of components, so it can be parsed once and reused for
 * many lookups.
 */
using System;
using System.Collections.Generic;

namespace Evvano.JsonUtils;

public readonly struct JsonPathInstance : IReadOnlyList<JsonPathComponent>
{
    /// <summary>
    /// Indexing and Count cover only the segment's window of the underlying array.
    /// </summary>
    private readonly ArraySegment<JsonPathComponent> _components;

    public JsonPathInstance(ArraySegment<JsonPathComponent> components)
    {
        _components = components;
    }

#pragma warning disable CA1043 // Use Integral Or String Argument For Indexers
    public JsonPathComponent this[int index] => _components[index];
#pragma warning restore CA1043
    public int Count => _components.Count;

    public IEnumerator<JsonPathComponent> GetEnumerator() => _components.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _components.GetEnumerator();
}
