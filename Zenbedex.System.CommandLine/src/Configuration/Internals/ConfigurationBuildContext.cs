/*
 * Builds a ConfigManager from optional configuration options and registers it in a service
 * collection. Create picks the format, defaulting to JSON, and runs each AppSettings updater
 * against the manager's source before returning. ConfigureServices then adds that manager to the
 * container.
 */
using Zenbedex.System.CommandLine.Configuration.Json;
using Microsoft.Extensions.DependencyInjection;

namespace Zenbedex.System.CommandLine.Configuration.Internals;

internal class ConfigurationBuildContext
{
	public required ConfigManager ConfigManager { get; init; }

    public static ConfigurationBuildContext Create(ConfigurationOptions? options)
    {
		// Without options, the format falls back to JSON and UseLocalFile reaches the manager as
		// null.
		var format = options?.Format ?? new JsonConfigFormat();
		var configManager = new ConfigManager(options?.UseLocalFile, format);

		if (options?.AppSettings is not null)
		{
            foreach (var updater in options.AppSettings)
            {
                updater(configManager.Source);
            }
        }

	  	return new ConfigurationBuildContext
	  	{
			ConfigManager = configManager
		};
    }

	public void ConfigureServices(IServiceCollection services)
	{
        if (services is null)
		{
            throw new ArgumentNullException(nameof(services));
        }

		if (ConfigManager != null)
		{
		  	// Registered as an instance, so every resolution returns this same manager.
		  	services.AddSingleton(ConfigManager);
		}
    }
}
