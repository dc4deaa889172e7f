/*
 * Pairs a console with a nullable exit code that InvokeAsync fills after running.
 */
using System;
using System.CommandLine;

namespace Zenbedex.System.CommandLine.Builder;

public interface IConsoleWithExitCode
{
    int? ExitCode { get; set; }
    IConsole Console { get; }
}
