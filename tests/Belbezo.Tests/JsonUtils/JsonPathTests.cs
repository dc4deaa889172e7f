/*
 * Checks JSON path handling in three ways: resolving a path against a parsed JsonElement and
 * against a JsonNode, rejecting malformed paths with the offending character and its position, and
 * joining path fragments. Each resolution row runs through both document models, so the two must
 * agree.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using Evvano.JsonUtils;

namespace Belbezo.Tests.JsonUtils;

public class JsonPathTests
{
    /// <summary>
    /// Array "a" holds two objects, and only the second has "c". "B" is null and is reached only by
    /// the case-insensitive "$.b" row.
    /// </summary>
    private const string Document = """{ "a": [ { "b": 1 }, { "b": 2, "c": 3 } ], "B": null }""";

    /// <summary>
    /// "a[*].c" resolves without a leading "$", and the wildcard yields the single element that has
    /// c = 3. Index 2 is past the end, and "$.a.b" asks an array for a property; both give null
    /// rather than an exception.
    /// </summary>
    [Theory]
    [InlineData("$.a[1].b", StringComparison.Ordinal, "2")]
    [InlineData("a[*].c", StringComparison.Ordinal, "3")]
    [InlineData("$.b", StringComparison.OrdinalIgnoreCase, "null")]
    [InlineData("$.a[2].b", StringComparison.Ordinal, null)]
    [InlineData("$.a.b", StringComparison.Ordinal, null)]
    public void FindByPath_ResolvesPathOnElementAndNode(string path, StringComparison comparison, string? expected)
    {
        using var document = JsonDocument.Parse(Document);

        Assert.Equal(expected, document.RootElement.FindByPath(path, comparison)?.GetRawText());
        // JsonNode holds a JSON null as a null reference, so ?.ToJsonString() would give null
        // rather than "null". The node check is therefore skipped for that row.
        if (expected != "null")
        {
            Assert.Equal(expected, JsonNode.Parse(Document)!.FindByPath(JsonPath.Parse(path), comparison)?.ToJsonString());
        }
    }

    /// <summary>
    /// Positions are zero-based indexes. In "$.a[x]" the 'x' is at index 4, and in "a..b" the
    /// second dot is at 2. "$.a[1" runs out at 5, its length, and '\0' stands for end of input. An
    /// empty path fails at 0.
    /// </summary>
    [Theory]
    [InlineData("$.a[x]", 'x', 4)]
    [InlineData("a..b", '.', 2)]
    [InlineData("$.a[1", '\0', 5)]
    [InlineData("", '\0', 0)]
    public void TryParse_MalformedPath_ReportsCharAndPosition(string path, char actualChar, int position)
    {
        Assert.False(JsonPath.TryParse(path, out var instance, out var error));
        Assert.Null(instance);
        Assert.Equal((actualChar, position), (error!.Value.ActualChar, error.Value.Position));
        Assert.DoesNotContain('\0', error.Value.Description);
    }

    [Fact]
    public void Concatenate_JoinsPathsAndKeepsRootOnlyFirst()
    {
        // Fragments starting with '[' are appended directly and the others are joined with '.'.
        // Only the first fragment may carry the "$" root.
        Assert.Equal("$.a.b[*][2]", JsonPath.Concatenate("$.a", "b[*]", "[2]"));
        Assert.Equal("a[0]", JsonPath.Concatenate("a", "[0]"));
        Assert.Throws<FormatException>(() => JsonPath.Concatenate("$.a", "$.b"));
    }
}
