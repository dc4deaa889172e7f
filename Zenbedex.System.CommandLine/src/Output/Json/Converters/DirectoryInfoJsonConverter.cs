/*
 * JSON converter that writes a DirectoryInfo as its full path string and reads a string back into
 * a DirectoryInfo, giving null for a JSON null. Relative paths are written as absolute ones
 * through FullName, and Instance is one shared converter for registration.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbedex.System.CommandLine.Output.Json.Converters;

public class DirectoryInfoJsonConverter : JsonConverter<DirectoryInfo>
{
    public static DirectoryInfoJsonConverter Instance { get; } = new();

    public override DirectoryInfo? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var path = reader.GetString();
        return path is null ? null : new DirectoryInfo(path);
    }   
    
    public override void Write(Utf8JsonWriter writer, DirectoryInfo value, JsonSerializerOptions options)
        => writer.WriteStringValue(value.FullName);
}
