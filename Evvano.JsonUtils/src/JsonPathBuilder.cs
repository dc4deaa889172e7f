/*
 * Builds JSON path strings starting from "$"; each call returns a new builder. Names are appended
 * without quoting, so "a.b" gives "$.a.b".
 */
using System;

namespace Evvano.JsonUtils;

public readonly struct JsonPathBuilder
{
    private readonly string _currentPath;

    private JsonPathBuilder(string currentPath)
    {
        _currentPath = currentPath ?? throw new ArgumentNullException(nameof(currentPath));
    }

    public JsonPathBuilder() : this("$")
    {

    }

    public JsonPathBuilder WithProperty(string name) => new JsonPathBuilder(_currentPath + "." + name);

    public JsonPathBuilder WithArrayIndex(int index) => new JsonPathBuilder($"{_currentPath}[{index}]");

    public JsonPathBuilder WithWildcardIndex() => new JsonPathBuilder(_currentPath + "[*]");

    public override string ToString() => _currentPath;
}
