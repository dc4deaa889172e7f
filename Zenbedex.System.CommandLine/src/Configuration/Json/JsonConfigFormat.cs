/*
 * Implements the JSON config format, turning file bytes into snapshots and producing the bytes of
 * an updated file. ReadSnapshot deserializes the whole file model. UpdateConfig merges an update
 * into the existing content and stamps the new version. Both use the same serializer options.
 */
using System;
using Zenbedex.System.CommandLine.Configuration.Json.Internals;
using Evvano.JsonUtils;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbedex.System.CommandLine.Configuration.Json;

public class JsonConfigFormat : IConfigFormat
{
    public const string DefaultFileExtension = "json";

    public JsonConfigFormat() : this(null, DefaultFileExtension)
    {
    }
    
    public JsonConfigFormat(JsonSerializerOptions? jsonSerializerOptions, string fileExtension)
    {
        Options = jsonSerializerOptions ?? CreateDefaultOptions();
        // A null extension falls back to "json". EmptySnapshot has no content and no version.
        FileExtension = fileExtension ?? DefaultFileExtension;
        EmptySnapshot = new JsonConfigSnapshot(appModel: null, appSettings: null, Options, null);
    }

    public IConfigSnapshotProvider EmptySnapshot { get; }

    public string FileExtension { get; }
    public JsonSerializerOptions Options { get; }
    
    public IConfigSnapshotProvider ReadSnapshot(ReadOnlySpan<byte> config)
    {
        var model = JsonSerializer.Deserialize<JsonConfigFileModel>(config, Options);
        if (model is null)
        {
            // This case could be only `"null"` config file
            throw new InvalidOperationException("The `null` value is not a valid config file.");
        }
        
        return model.ToSnapshot(Options);
    }

    public ReadOnlyMemory<byte> UpdateConfig(ReadOnlySpan<byte> config, ConfigUpdate update, Guid updatedVersion)
    {
        JsonConfigFileModel? model;
        // CommitUpdate passes an empty span for a new file, so the merge starts with no previous
        // values.
        if (config.IsEmpty)
        {
            model = null;
        }
        else
        {
            model = JsonSerializer.Deserialize<JsonConfigFileModel>(config, Options);    
        }
        
        // Each part is replaced only when the update sets it. If the file holds app and
        // appSettings and the update sets only AppSettings, app is copied unchanged and only the
        // settings are rewritten.
        var app = update.AppModel is not null
            ? JsonSerializer.SerializeToElement(update.AppModel, Options)
            : model?.App;

        var appSettings = update.AppSettings is not null
            ? JsonSerializer.SerializeToElement(update.AppSettings, Options)
            : model?.AppSettings;
               
        var updatedModel = new JsonConfigFileModel()
        {
            App = app,
            AppSettings = appSettings,
            Version = updatedVersion
        };

        return JsonSerializer.SerializeToUtf8Bytes(updatedModel, Options);
    }
    
    public static JsonSerializerOptions CreateDefaultOptions()
    {
        // These options give indented camelCase output, enums written as names, trailing commas
        // accepted and case-sensitive property matching. The relaxed encoder writes most
        // characters, such as non-ASCII text, without escaping.
        return new JsonSerializerOptions
        {
            WriteIndented = true,
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = false,
            Converters =
            {
                new JsonStringEnumConverter(),
            }
        };
    }
}
