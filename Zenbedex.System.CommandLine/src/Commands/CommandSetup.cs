/*
 * Bundles the command filter, option filter, exception handler, argument parsers, service provider
 * and set of top-level command types into one read-only value.
 */
using Zenbedex.System.CommandLine.Commands.Parameters;
using System;
using System.Collections.Generic;

namespace Zenbedex.System.CommandLine.Commands;

public readonly record struct CommandSetup(
    CommandFilter CommandFilter,
    OptionFilter OptionFilter,
    IExceptionHandler ExceptionHandler,
    ArgumentParsers ArgumentParsers,
    IServiceProvider ServiceProvider,
    IReadOnlySet<Type> TopLevelCommands);
