/*
 * Holds the app model and app settings JSON and converts each only when asked, caching the results
 * under one lock. GetAppModel deserializes the model once per requested type. The AppSettings
 * property flattens the settings JSON into a case-insensitive, colon-keyed dictionary once.
 */
using System.Text.Json;

namespace Zenbedex.System.CommandLine.Configuration.Json.Internals;

internal class JsonConfigSnapshot : IConfigSnapshotProvider
{
    private readonly JsonSerializerOptions _options;
	private readonly object _lock = new();
	private Dictionary<Type, object>? _appModelCache;
	private Dictionary<string, string?>? _appSettings;
	private bool _appSettingsParsed;

		
	public JsonConfigSnapshot(JsonElement? appModel, JsonElement? appSettings, JsonSerializerOptions options, Guid? version)
	{			
		AppSettingsJson = appSettings;
        AppModelJson = appModel;
		_options = options ?? throw new ArgumentNullException(nameof(options));
        Version = version;
    }

	public JsonElement? AppSettingsJson { get; }

	public Guid? Version { get; }

	public JsonElement? AppModelJson { get; }

	public T? GetAppModel<T>()
	{
		if (AppModelJson is null)
		{
			// Without model JSON, the default is returned and nothing is cached.
			return default(T);
		}

		lock (_lock)
		{
			if (_appModelCache != null && _appModelCache.TryGetValue(typeof(T), out var cachedValue))
			{
				return (T)cachedValue;
			}

			var appModel = JsonSerializer.Deserialize<T>(AppModelJson.Value, _options);

			_appModelCache ??= [];
			// A null deserialization result is cached too, so later calls for the same type skip
			// deserializing.
			_appModelCache.Add(typeof(T), appModel!);
			return appModel;
		}
	}

	public IReadOnlyDictionary<string, string?>? AppSettings
	{
		get
		{
			lock (_lock)
			{
				if (_appSettingsParsed)
				{
					return _appSettings;
				}

				// When settings JSON is absent, the parsed flag stays false and each call returns
				// null.
				if (AppSettingsJson is not null)
				{
					_appSettings = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
					JsonFlattener.FlattenToDictionary(AppSettingsJson.Value, _appSettings);
					_appSettingsParsed = true;
				}
				return _appSettings;
			}
		}
	}
}
