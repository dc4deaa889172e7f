/*
 * Mirrors the JSON file layout: an app model, app settings and a version Guid, with the first two
 * kept as raw JsonElement values. ToSnapshot wraps the model for reading, and FromSnapshot turns a
 * snapshot back into a model under a given version.
 */
using System;
using System.Text.Json;
using Zenbedex.System.CommandLine.Configuration.Internals;

namespace Zenbedex.System.CommandLine.Configuration.Json.Internals;

internal class JsonConfigFileModel
{
    public JsonElement? AppSettings { get; init; }
    public JsonElement? App { get; init; }
    public Guid? Version { get; init; }

    public JsonConfigSnapshot ToSnapshot(JsonSerializerOptions options)
    {
        return new JsonConfigSnapshot(App, AppSettings, options, Version);
    }
    
    public static JsonConfigFileModel FromSnapshot(JsonConfigSnapshot snapshot, Guid version)
    {
        return new JsonConfigFileModel
        {
            Version = version,
            App = snapshot.AppModelJson,
            AppSettings = snapshot.AppSettingsJson
        };
    }
}
