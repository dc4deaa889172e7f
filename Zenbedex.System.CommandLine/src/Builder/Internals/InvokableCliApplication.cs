/*
 * Wraps a built parser together with the service provider it depends on, runs it, logs build and
 * invocation timings and then disposes the provider. The exit-code overload delegates to the
 * int-returning one and stores its result on the supplied object. Because disposal happens after
 * the first call finishes, later calls on the same instance run with a disposed provider.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.CommandLine.Parsing;
using System.Diagnostics;
using System.Threading.Tasks;
using Zenbedex.System.CommandLine.Commands;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zenbedex.System.CommandLine.Builder.Internals;

internal readonly struct InvokableCliApplication
{
    private readonly Parser _parser;
    private readonly long _buildStartTime;
    private readonly ILogger _logger;

    internal InvokableCliApplication(Parser parser, long buildStartTime, IReadOnlyList<CommandCategory> commandCategories, IServiceProvider serviceProvider)
    {
        _parser = parser ?? throw new ArgumentNullException(nameof(parser));
        _buildStartTime = buildStartTime;
        CommandCategories = commandCategories;
        ServiceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        _logger = ServiceProvider.GetRequiredService<ILogger<InvokableCliApplication>>();
    }

    public CommandLineConfiguration CommandLineConfiguration => _parser.Configuration;

    public IReadOnlyList<CommandCategory> CommandCategories { get; }

    public IServiceProvider ServiceProvider { get; }

    public async Task<int> InvokeAsync(string[] args, IConsole? console = null)
    {
        ArgumentNullException.ThrowIfNull(args);

        // Measured at the start of invocation, so it spans from builder construction until now.
        // Example: invoked 120 ms after construction, running 30 ms, logs 120, 30 and a total of
        // 150.
        TimeSpan buildDuration = Stopwatch.GetElapsedTime(_buildStartTime);

        try
        {
            long invocationStartTime = Stopwatch.GetTimestamp();
            int result = await _parser.InvokeAsync(args, console);
            TimeSpan invocationDuration = Stopwatch.GetElapsedTime(invocationStartTime);

            _logger.LogDebug("Build duration: {duration} ms", buildDuration.TotalMilliseconds);
            _logger.LogDebug("Invocation duration: {duration} ms", invocationDuration.TotalMilliseconds);
            _logger.LogDebug("Total run duration: {duration} ms", (buildDuration + invocationDuration).TotalMilliseconds);

            return result;
        }
        finally
        {
            // Runs even when the parser throws; in that case the timing logs above are skipped.
            if (ServiceProvider is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public async Task InvokeAsync(string[] args, IConsoleWithExitCode consoleWithExitCode)
    {
        ArgumentNullException.ThrowIfNull(args);
        ArgumentNullException.ThrowIfNull(consoleWithExitCode);

        // The exit code is stored only when the invocation completes without throwing.
        int exitCode = await InvokeAsync(args, consoleWithExitCode.Console);
        consoleWithExitCode.ExitCode = exitCode;
    }
}
