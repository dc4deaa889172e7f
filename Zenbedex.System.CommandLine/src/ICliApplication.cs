/*
 * Chainable contract for configuring and running a command-line application: each Configure method
 * returns an ICliApplication so calls can be chained, and the overloads taking a ConfigManager
 * give callbacks access to the loaded configuration. In BuildableCliApplication these callbacks
 * are only stored; they run when an InvokeAsync call builds the app, so every invocation rebuilds
 * from them. The two InvokeAsync forms either return the exit code or write it into an
 * IConsoleWithExitCode.
 */
using System;
using System.CommandLine;
using System.Threading.Tasks;
using Zenbedex.System.CommandLine.Builder;
using Zenbedex.System.CommandLine.Builder.Internals;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Configuration;
using Zenbedex.System.CommandLine.Diagnostics;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.DependencyInjection;

namespace Zenbedex.System.CommandLine;

/// <summary>
/// Serves as full cli application object. Builder of this isn't intended to be configured explicitly. Instead, use extensions methods
/// from this namespace.
/// </summary>
public interface ICliApplication
{
    /// <summary>
    /// BuildableCliApplication also accepts a null action here and still creates default
    /// configuration options.
    /// </summary>
    ICliApplication ConfigureConfiguration(Action<ConfigurationOptions> configureAction);

    ICliApplication ConfigureCommands(Action<CommandsOptions> configureAction);

    ICliApplication ConfigureCommands(Action<ConfigManager, CommandsOptions> configureAction);

    ICliApplication ConfigureOutput(Action<OutputOptions> configureAction);

    ICliApplication ConfigureOutput(Action<ConfigManager, OutputOptions> configureAction);

    ICliApplication ConfigureDiagnostics(Action<DiagnosticsOptions> configureAction);

    ICliApplication ConfigureDiagnostics(Action<ConfigManager, DiagnosticsOptions> configureAction);

    ICliApplication ConfigureServices(Action<IServiceCollection> configureAction);

    ICliApplication ConfigureServices(Action<ConfigManager, IServiceCollection> configureAction);

    Task InvokeAsync(string[] args, IConsoleWithExitCode consoleWithExitCode);
    Task<int> InvokeAsync(string[] args, IConsole? console = null);

    /// <summary>
    /// Internal member visible only inside this assembly; both InvokeAsync overloads of
    /// BuildableCliApplication go through it.
    /// </summary>
    internal InvokableCliApplication BuildInvokableApp();
}
