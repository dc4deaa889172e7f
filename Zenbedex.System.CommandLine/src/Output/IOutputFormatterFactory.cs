/*
 * Creates an IOutputFormatter for a given console, with a service provider supplied.
 */
using System;
using System.CommandLine;

namespace Zenbedex.System.CommandLine.Output;

#nullable disable

public interface IOutputFormatterFactory
{
    IOutputFormatter CreateFormatter(IConsole console, IServiceProvider serviceProvider);
}
