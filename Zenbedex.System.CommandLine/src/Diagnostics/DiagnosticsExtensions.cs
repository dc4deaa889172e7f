/*
 * Registers console logging for a command-line tool with the simple console formatter, and offers
 * optional hooks for the console logger options and the formatter options.
 */
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Console;

namespace Zenbedex.System.CommandLine.Diagnostics;

public static class DiagnosticsExtensions
{
    public static ILoggingBuilder AddCliConsole(this ILoggingBuilder builder, 
        Action<SimpleConsoleFormatterOptions>? configureFormatterOptions = null,
        Action<ConsoleLoggerOptions>? configureConsoleOptions = null)
    {
        builder.AddConsole(o =>
        {
            // Trace is the lowest level, so messages of every level are written to standard error
            // rather than standard output.
            o.LogToStandardErrorThreshold = LogLevel.Trace;
        });
        
        if (configureConsoleOptions is not null)
        {
            builder.AddConsole(configureConsoleOptions);
        }
        
        if (configureFormatterOptions is not null)
        {
            builder.AddSimpleConsole(configureFormatterOptions);    
        }
        else
        {
            builder.AddSimpleConsole();
        }
        
        return builder;
    }
}
