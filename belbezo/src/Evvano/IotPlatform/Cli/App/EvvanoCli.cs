/*
 * Builds the CLI application by chaining builder steps. The steps set the user's local config
 * file, find commands and group them into help categories, offer plain and JSON output, set up
 * logging and debug mode, and register the services that commands resolve. The configuration step
 * runs twice: both runs set the same local file, and only the second also overrides a log level in
 * app settings.
 */
using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Configuration;
using Zenbedex.System.CommandLine.Diagnostics;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Accounts;
using Evvano.IotPlatform.Cli.App.Commands;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Instances;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.InstanceMetadata.Sdk;

namespace Evvano.IotPlatform.Cli.App;

public static class EvvanoCli
{
    public static ICliApplication Create()
    {
        var cliApp = CliApplication.Create()     

            .ConfigureConfiguration(options =>
            {
                // Default settings for users
                options.UseLocalFile = ConfigLocation.FromUserHomeDirectory(".evvano-cli", "config");
            })

            .ConfigureCommands((configManager, options) =>
            {
                options.UseDiscovery<CommandDiscovery>();

                // Each category takes the commands that carry its tag, so a command joins the
                // "Devices" group only if it has the "devices" tag.
                options.UseCommandCategories = [
                    new CommandCategory("Data Flows", command => command.HasTag("data-flows")),
                    new CommandCategory("Devices", command => command.HasTag("devices")),
                    new CommandCategory("Device Configuration", command => command.HasTag("device-configuration")),
                    new CommandCategory("Device Provisioning", command => command.HasTag("device-provisioning")),
                    new CommandCategory("Other", command => command.HasTag("other")),
                    new CommandCategory("Admin", command => command.HasTag("admin")),
                ];
                options.RootCommandDescription = "Command-line interface (CLI) for the Evvano IoT Platform" + "\n\n" +
                    "CLI reference docs: https://docs.iot-platform.example/cli/reference/belbezo";

                options.UseExceptionHandling<CustomExceptionHandler>();
            })

            .ConfigureOutput(options =>
            {
                // Plain text is the default format; JSON is chosen through the output option,
                // which also gets the alias "o". The query option is turned on as well.
                options.AddPlain("plain", isDefault: true);
                options.AddJson("json");
                options.UseOutputOption = true;
                options.OutputOptionAlias = "o";
                options.UseQueryOption = true;
            })

            .ConfigureConfiguration(options =>
            {
                options.UseLocalFile = ConfigLocation.FromUserHomeDirectory(".evvano-cli", "config");

                options.ConfigureAppSettings(config =>
                {
                    // Outside debug mode the Evvano log category is set to Error, so normal runs
                    // log only errors. The debug settings below raise this category and Default to
                    // Trace.
                    config.UpdateKey("Logging:LogLevel:Evvano", LogLevel.Error.ToString());
                });
            })

            .ConfigureDiagnostics(options =>
            {
                options.UseDebugOption = true;
                options.ConfigureLogging = builder => builder.AddCliConsole();
                options.UpdateAppSettingsForDebug = config =>
                {
                    // Adjust app settings according to debug levels
                    config.UpdateKey("Logging:LogLevel:Default", LogLevel.Trace.ToString());
                    config.UpdateKey("Logging:LogLevel:Evvano", LogLevel.Trace.ToString());
                };

                // Debug mode can also be switched on through the environment. DEBUG set to "true",
                // "TRUE" or "1" turns it on; "yes", "0", a blank value or an unset variable leave
                // it off.
                options.DebugModeTrigger = (context) => 
                {
                    const StringComparison cmp = StringComparison.OrdinalIgnoreCase;
                    var debugEnvVar = Environment.GetEnvironmentVariable("DEBUG");
                    if (string.IsNullOrWhiteSpace(debugEnvVar))
                    {
                        return false;
                    }
                    return debugEnvVar.Equals("true", cmp) || debugEnvVar.Equals("1", cmp);
                };
            })

            .ConfigureServices(services => 
            { 
                // Each service is registered as a singleton, so every resolve from the container
                // shares one instance. ServiceClientFactory takes IAuthenticationService through
                // its constructor.
                services.AddSingleton<IAuthenticationService, AuthenticationService>();
                services.AddSingleton<IInstanceMetadataClientFactory, InstanceMetadataClientFactory>();
                services.AddSingleton<InstanceMetadataService>();
                services.AddSingleton<InstanceMetadataClient>();
                services.AddSingleton<ConfigService>();
                services.AddSingleton<IServiceClientFactory, ServiceClientFactory>();
                services.AddSingleton<ContextService>();
            });

        return cliApp;
    }
}
