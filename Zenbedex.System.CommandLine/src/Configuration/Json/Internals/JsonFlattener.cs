/*
 * Flattens a JSON document into configuration-style key/value pairs, walking objects and arrays
 * breadth-first with a queue. Property names and array indexes are joined with colons to form
 * keys, and primitive leaves become strings. For example, {"a":{"b":[1,true]}} yields "a:b:0"="1"
 * and "a:b:1"="true".
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace Zenbedex.System.CommandLine.Configuration.Json.Internals;

internal static class JsonFlattener
{
	public static void FlattenToDictionary(JsonElement rootElement, IDictionary<string, string?> data)
	{
		if (data is null)
		{
			throw new ArgumentNullException(nameof(data));
		}

		var queue = new Queue<(string keyPrefix, JsonElement element)>();
		queue.Enqueue((string.Empty, rootElement));

		while (queue.Count > 0)
		{
			var (keyPrefix, element) = queue.Dequeue();

			if (element.ValueKind == JsonValueKind.Object)
			{
				foreach (var p in element.EnumerateObject())
				{
					queue.Enqueue((CreateKey(keyPrefix, p.Name), p.Value));
				}
			}
			else if (element.ValueKind == JsonValueKind.Array)
			{
				var index = 0;
				foreach (var item in element.EnumerateArray())
				{
					queue.Enqueue((CreateKey(keyPrefix, index), item));
					index++;
				}
			}
			else
			{
				// An empty prefix at a primitive means the root itself was not an object or array.
				if (string.IsNullOrWhiteSpace(keyPrefix))
				{
					throw new InvalidOperationException($"Root JSON element cannot be primitive type '{element.ValueKind}'");
				}

				var value = ResolveStringValue(element);
				// JSON nulls add nothing and leave any existing entry for that key unchanged.
				// Empty objects and arrays also add no keys.
				if (value != null)
				{
					data[keyPrefix] = value;
				}
			}
		}
	}

	[SuppressMessage("Style", "IDE0072:Add missing cases", Justification = "Unsupported types")]
	private static string? ResolveStringValue(JsonElement element)
		=> element.ValueKind switch
		{
			JsonValueKind.String => element.GetString(),
			JsonValueKind.True => "true",
			JsonValueKind.False => "false",
			JsonValueKind.Number => element.GetRawText(),
			JsonValueKind.Null => null,
		 	_ => throw new NotSupportedException($"Unsupported json element kind: {element.ValueKind}")
		};

	/// <summary>
	/// An empty prefix yields the bare key, so top-level entries carry no leading colon.
	/// </summary>
	private static string CreateKey<T>(string keyPrefix, T key)
		=> string.IsNullOrWhiteSpace(keyPrefix)
			? $"{key}"
			: $"{keyPrefix}:{key}";
}
