/*
 * Turns the collected diagnostics options into what the host setup needs: an optional global debug
 * option, logging bound to the "Logging" section of the app settings, and a hook that changes app
 * settings for debug mode. Create runs the option actions once. The other methods apply the result
 * to services, the root command and the settings source.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using Zenbedex.System.CommandLine.Commands.Parameters.Internals;
using Zenbedex.System.CommandLine.Configuration;
using Zenbedex.System.CommandLine.Configuration.Internals;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zenbedex.System.CommandLine.Diagnostics.Internals;

internal class DiagnosticsBuildContext
{
    public Option<bool>? DebugOption { get; init; }
    
    private ConfigManager _configManager { get; init; } = null!;
    private Action<IUpdatableAppSettings>? _updateAppSettingsForDebug { get; init; }
    private Action<ILoggingBuilder>? _configureLogging { get; init; } 
    public Func<DebugModeTriggerContext, bool>? DebugModeTrigger { get; init; }
    
    public static DiagnosticsBuildContext Create(
        IReadOnlyList<Action<ConfigManager, DiagnosticsOptions>>? optionsActions, 
        ConfigurationBuildContext config)
    {
        DiagnosticsOptions? options = null;
        if (optionsActions is not null)
        {
            // Options exist only if at least one action was given. Every action sees the same
            // instance, in order, so later actions override earlier ones. With no actions all
            // hooks stay null.
            if (optionsActions.Count > 0)
            {
                options = new DiagnosticsOptions();
                
                foreach (var action in optionsActions)
                {
                    action(config.ConfigManager, options);
                }
            }
        }

        Option<bool>? debugOption = null;
        if (options?.UseDebugOption == true)
        {
            debugOption = ParameterFactory.CreateDebugOption(options.DebugOptionName, options.DebugOptionDescription);
        }

        return new DiagnosticsBuildContext
        {
            _configureLogging = options?.ConfigureLogging,
            _updateAppSettingsForDebug = options?.UpdateAppSettingsForDebug,
            _configManager = config.ConfigManager,
            DebugOption = debugOption,
            DebugModeTrigger = options?.DebugModeTrigger
        };
    }
    
    public void ConfigureServices(IServiceCollection services)   
    {
        services.AddLogging(builder =>
        {
            // Reading AppSettings here builds the configuration root on its first use, which loads
            // the config snapshot.
            builder.AddConfiguration(_configManager.AppSettings.GetSection("Logging"));

            if (_configureLogging is not null)
            {
                _configureLogging(builder);
            }
        });
    }

    public void ConfigureDebugMode()
    {
        if (_updateAppSettingsForDebug is not null)
        {
            // The changes are applied to the same source that the AppSettings root is built from.
            _updateAppSettingsForDebug(_configManager.Source);
        }
    }

    public void ConfigureRootCommand(RootCommand rootCommand)
    {
        if (DebugOption is not null)
        {
            // A global option is accepted on the root command and on every subcommand.
            rootCommand.AddGlobalOption(DebugOption);
        }
    }
}
