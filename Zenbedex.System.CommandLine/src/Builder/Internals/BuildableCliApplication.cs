/*
 * Collects configuration callbacks through chainable Configure methods and, on each InvokeAsync
 * call, turns them into a System.CommandLine parser. BuildInvokableApp creates the configuration
 * context first, because the diagnostics, output and commands contexts and the user service
 * callbacks all receive its ConfigManager. Services are registered and the provider is built
 * before the output and commands contexts are created, since the commands context and the command
 * middleware need that provider. Two middlewares are added: one switches on debug mode from an
 * option or a predicate, the other initializes a ForwardingCommand with a resolved output
 * formatter. The built parser, the construction timestamp and the provider are handed to
 * InvokableCliApplication.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.CommandLine.Builder;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Diagnostics;
using System.Threading.Tasks;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Internals;
using Zenbedex.System.CommandLine.Configuration;
using Zenbedex.System.CommandLine.Configuration.Internals;
using Zenbedex.System.CommandLine.Diagnostics;
using Zenbedex.System.CommandLine.Diagnostics.Internals;
using Zenbedex.System.CommandLine.Internals;
using Zenbedex.System.CommandLine.Output;
using Zenbedex.System.CommandLine.Output.Internals;
using Zenbedex.System.CommandLine.Output.Plain;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zenbedex.System.CommandLine.Builder.Internals;

internal class BuildableCliApplication(string name) : ICliApplication
{
    private ConfigurationOptions? _cliConfigurationOptions;
    private List<Action<ConfigManager, OutputOptions>>? _outputOptions;
    private List<Action<ConfigManager, DiagnosticsOptions>>? _diagnosticsOptions;
    private List<Action<ConfigManager, CommandsOptions>>? _commandsOptions;
    /// <summary>
    /// Taken when this builder is constructed, so the build duration logged at invocation covers
    /// everything from construction, including the Configure calls, up to the start of invocation.
    /// </summary>
    private readonly long _buildStartTime = Stopwatch.GetTimestamp();
    private readonly string _name = name ?? throw new ArgumentNullException(nameof(name));

    public ICliApplication ConfigureConfiguration(Action<ConfigurationOptions>? configureAction = null)
    {
        // Repeated calls reuse one options object, so each callback sees what earlier callbacks
        // set; a call with no action still creates default options. If never called, the field
        // stays null and Create receives null.
        _cliConfigurationOptions ??= new ConfigurationOptions();
        configureAction?.Invoke(_cliConfigurationOptions);
        return this;
    }

    public ICliApplication ConfigureCommands(Action<CommandsOptions> configureAction)
    {
        // Each single-argument overload wraps its callback in a lambda that ignores the
        // ConfigManager, so both overload forms land in the same list and run in registration
        // order.
        return ConfigureCommands((_, options) => configureAction(options));
    }
    public ICliApplication ConfigureCommands(Action<ConfigManager, CommandsOptions> configureAction)
    {
        ArgumentNullException.ThrowIfNull(configureAction);
        // Callback lists are created lazily; a list left null means nothing was registered, and it
        // is passed to the matching context's Create as null.
        _commandsOptions ??= [];
        _commandsOptions.Add(configureAction);
        return this;
    }

    public ICliApplication ConfigureOutput(Action<OutputOptions> configureAction)
    {
        return ConfigureOutput((_, options) => configureAction(options));
    }

    public ICliApplication ConfigureOutput(Action<ConfigManager, OutputOptions> configureAction)
    {
        ArgumentNullException.ThrowIfNull(configureAction);
        _outputOptions ??= [];
        _outputOptions.Add(configureAction);
        return this;
    }

    public ICliApplication ConfigureDiagnostics(Action<DiagnosticsOptions> configureAction)
    {
        return ConfigureDiagnostics((_, options) => configureAction(options));
    }

    public ICliApplication ConfigureDiagnostics(Action<ConfigManager, DiagnosticsOptions> configureAction)
    {
        ArgumentNullException.ThrowIfNull(configureAction);
        _diagnosticsOptions ??= [];
        _diagnosticsOptions.Add(configureAction);
        return this;
    }

    /// <summary>
    /// Run in BuildInvokableApp after the configuration and diagnostics contexts register their
    /// services, so user registrations are added to the collection later than those.
    /// </summary>
    private List<Action<ConfigManager, IServiceCollection>>? _userServicesActions;

    public ICliApplication ConfigureServices(Action<ConfigManager, IServiceCollection> servicesAction)
    {
        ArgumentNullException.ThrowIfNull(servicesAction);

        _userServicesActions ??= [];
        _userServicesActions.Add(servicesAction);
        return this;
    }

    public ICliApplication ConfigureServices(Action<IServiceCollection> servicesAction)
    {
        return ConfigureServices((_, services) => servicesAction(services));
    }

    /// <summary>
    /// Each call builds a fresh invokable app from the stored callbacks, and that app disposes its
    /// service provider afterwards, so every invocation gets its own provider and contexts.
    /// </summary>
    public Task<int> InvokeAsync(string[] args, IConsole? console = null)
    {
        return BuildInvokableApp().InvokeAsync(args, console);
    }

    public Task InvokeAsync(string[] args, IConsoleWithExitCode consoleWithExitCode)
    {
        return BuildInvokableApp().InvokeAsync(args, consoleWithExitCode);
    }

    public InvokableCliApplication BuildInvokableApp()
    {
        // Created first because every later context and each user service callback is given its
        // ConfigManager.
        ConfigurationBuildContext configContext = ConfigurationBuildContext.Create(_cliConfigurationOptions);
        DiagnosticsBuildContext diagnosticsContext = DiagnosticsBuildContext.Create(_diagnosticsOptions, configContext);

        // The empty description is a placeholder; it is replaced below only when the commands
        // context supplies a non-blank one.
        RootCommand rootCommand = new("")
        {
            Name = _name
        };

        // The diagnostics context shapes the root command before any service provider exists.
        diagnosticsContext.ConfigureRootCommand(rootCommand);

        ServiceCollection serviceCollection = new();

        configContext.ConfigureServices(serviceCollection);
        diagnosticsContext.ConfigureServices(serviceCollection);

        if (_userServicesActions is not null)
        {
            foreach (var action in _userServicesActions)
            {
                action(configContext.ConfigManager, serviceCollection);
            }
        }

        // Registrations made after this point are not seen by this provider; the output and
        // commands contexts created below only consume it.
        ServiceProvider serviceProvider = serviceCollection.BuildServiceProvider();

        OutputBuildContext outputContext = OutputBuildContext.Create(_outputOptions, configContext);
        outputContext.ConfigureRootCommand(rootCommand);

        CommandsBuildContext commandsContext = CommandsBuildContext.Create(_commandsOptions, configContext, serviceProvider);
        // A null, empty or whitespace-only description leaves the empty placeholder in place.
        if (!string.IsNullOrWhiteSpace(commandsContext.RootCommandDescription))
        {
            rootCommand.Description = commandsContext.RootCommandDescription;
        }

        commandsContext.ConfigureRootCommand(rootCommand);

        CommandLineBuilder cliBuilder = new(rootCommand);

        cliBuilder.UseHelp("--help", "-h");
        // Help for each command is customized with the command categories and argument parsers
        // gathered by the commands context.
        cliBuilder.UseHelp(
            context => HelpCustomizer.CustomizeCommand(context.Command, context.HelpBuilder, commandsContext.CommandCategories, commandsContext.ArgumentParsers));

        // Resolved once at build time and captured by both middlewares for their duration logs.
        var loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
        var logger = loggerFactory.CreateLogger<BuildableCliApplication>();

        cliBuilder.AddMiddleware(context =>
        {
            var middlewareStartTime = Stopwatch.GetTimestamp();

            // The option wins: when the debug option parses to true the trigger predicate is never
            // called; the predicate runs only when there is no option or it parsed to false.
            bool isDebugModeTriggeredByOption = false;
            if (diagnosticsContext.DebugOption is not null)
            {
                isDebugModeTriggeredByOption = context.ParseResult.GetValueForOption(diagnosticsContext.DebugOption);
            }
            bool isDebugModeTriggeredByPredicate = false;
            if (!isDebugModeTriggeredByOption && diagnosticsContext.DebugModeTrigger is not null)
            {
                DebugModeTriggerContext debugModeTrigger = new(configContext.ConfigManager);
                isDebugModeTriggeredByPredicate = diagnosticsContext.DebugModeTrigger(debugModeTrigger);
            }

            if (isDebugModeTriggeredByOption || isDebugModeTriggeredByPredicate)
            {
                diagnosticsContext.ConfigureDebugMode();
            }

            logger.LogDebug("Debug handling duration: {duration} ms", Stopwatch.GetElapsedTime(middlewareStartTime).TotalMilliseconds);
        },
        MiddlewareOrder.Default);

        // One step after the ErrorReporting slot, so this middleware is ordered right behind error
        // reporting in the pipeline.
        const MiddlewareOrder commandListenerMiddlewarePosition = MiddlewareOrder.ErrorReporting + 1;

        cliBuilder.AddMiddleware(context =>
        {
            Command cmd = context.ParseResult.CommandResult.Command;

            long middlewareStartTime = Stopwatch.GetTimestamp();

            // Only ForwardingCommand instances are initialized here; for any other command this
            // middleware just logs its timing.
            if (cmd is ForwardingCommand forwardingCommand)
            {
                if (outputContext.TryResolveFormatterAndQuery(
                    context.ParseResult,
                    context.Console,
                    serviceProvider,
                    out var outputFormatter,
                    out var defaultQuery,
                    out var rootCommandDefaultResponse))
                {
                    // Called when resolution succeeds: the command gets the provider, the resolved
                    // formatter and the default query, for a real run and not only for help.
                    forwardingCommand.Initialize(
                        serviceProvider,
                        outputFormatter,
                        defaultQuery,
                        forHelpOnly: false);
                }
                else
                {
                    // When no formatter can be resolved, the root command's default response is
                    // written instead through a plain formatter on the invocation's console, with
                    // no output query.
                    var plainFormatter = new PlainFormatter(console: context.Console);
                    var outputBuildContextLogger = serviceProvider.GetRequiredService<ILogger<OutputBuildContext>>();

                    rootCommandDefaultResponse.Value.Process(
                        context,
                        outputBuildContextLogger,
                        plainFormatter,
                        outputQuery: null);
                }
            }

            logger.LogDebug("Command init duration: {duration} ms", Stopwatch.GetElapsedTime(middlewareStartTime).TotalMilliseconds);
        },
            commandListenerMiddlewarePosition);

        //CommandLineBuilder configuration:
        cliBuilder.UseVersionOption();
        cliBuilder.UseHelp();
        cliBuilder.UseSuggestDirective();
        cliBuilder.RegisterWithDotnetSuggest();
        cliBuilder.UseTypoCorrections();
        cliBuilder.UseParseErrorReporting();
        // Exceptions thrown during invocation are caught and reported by the library handler
        // rather than escaping InvokeAsync.
        cliBuilder.UseExceptionHandler();
        cliBuilder.CancelOnProcessTermination();

        // Build freezes the configured parser; the construction timestamp travels with it so
        // invocation can log the build duration.
        var invocableApp = new InvokableCliApplication(
            cliBuilder.Build(),
            _buildStartTime,
            commandsContext.CommandCategories,
            serviceProvider);

        return invocableApp;
    }
}
