/*
 * JSON converter that writes a FileInfo as its full path string and reads a string back into a
 * FileInfo, giving null for a JSON null. Relative paths are written as absolute ones through
 * FullName, and Instance is one shared converter for registration.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbedex.System.CommandLine.Output.Json.Converters;

public class FileInfoJsonConverter : JsonConverter<FileInfo>
{
    public static FileInfoJsonConverter Instance { get; } = new();

    public override FileInfo? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var path = reader.GetString();
        return path is null ? null : new FileInfo(path);
    }   
    
    public override void Write(Utf8JsonWriter writer, FileInfo value, JsonSerializerOptions options) 
        => writer.WriteStringValue(value.FullName);
}
