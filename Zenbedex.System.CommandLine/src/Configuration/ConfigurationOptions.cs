/*
 * Collects the configuration setup choices: an optional file location, the config format and a
 * list of callbacks that adjust app settings.
 */
using System;
using Zenbedex.System.CommandLine.Configuration.Json;
using System.Collections.Generic;
using System.Text.Json;
using Zenbedex.System.CommandLine.Configuration.Internals;

namespace Zenbedex.System.CommandLine.Configuration;

public class ConfigurationOptions
{
    public ConfigLocation? UseLocalFile { get; set; }
    /// <summary>
    /// Stays null until one of the UseFormat methods runs, and each call replaces the previous
    /// format.
    /// </summary>
    public IConfigFormat Format { get; private set; } = null!;

    internal List<Action<IUpdatableAppSettings>>? AppSettings { get; private set; }

    public void ConfigureAppSettings(Action<IUpdatableAppSettings> appSettingsAction)
    {
        // The list is created on the first call and keeps the callbacks in the order they were
        // added.
        AppSettings ??= [];
        AppSettings.Add(appSettingsAction);
    }

    public void UseFormat<TConfigFormat>(TConfigFormat format) where TConfigFormat : IConfigFormat
    {
        Format = format;
    }
    
    public void UseFormat<TConfigFormat>() where TConfigFormat : IConfigFormat, new()
    {
        var format = new TConfigFormat();
        UseFormat(format);
    }
    
    /// <summary>
    /// Only the extension of the second argument reaches the format, so the default results in a
    /// file named "config.json" when ConfigLocation is used.
    /// </summary>
    public void UseJsonFormat(JsonSerializerOptions? options = null, string configFileName = "config.json")
    {
        // Path.GetExtension keeps the leading dot, which ResolveFilePath accepts without adding
        // another.
        var format = new JsonConfigFormat(options, global::System.IO.Path.GetExtension(configFileName));
        UseFormat(format);
    }
}
