/*
 * JSON converter that stores a TimeSpan as a string in the KubernetesTimeSpan format, writing
 * through its Format and reading through its TryParse. Reading needs a string value. A null value
 * raises JsonException, and so does text the parser rejects, in which case the exception carries
 * the parser's error message.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zenbedex.System.CommandLine.Internals;

namespace Zenbedex.System.CommandLine.Output.Json.Converters;

public class KubernetesTimeSpanJsonConverter : JsonConverter<TimeSpan>
{
    public static KubernetesTimeSpanJsonConverter Instance { get; } = new();

    public override TimeSpan Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var text = reader.GetString() ?? throw new JsonException("Property has now value.");
        if (KubernetesTimeSpan.TryParse(text, out var result, out var error))
        {
            return result.Value;
        }

        throw new JsonException(error);
    }

    public override void Write(Utf8JsonWriter writer, TimeSpan value, JsonSerializerOptions options)
    {
        var formattedValue = KubernetesTimeSpan.Format(value);
        writer.WriteStringValue(formattedValue);
    }
}
