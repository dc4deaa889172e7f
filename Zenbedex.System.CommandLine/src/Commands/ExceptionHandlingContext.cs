/*
 * Carries the exception, output formatter, command metadata, the command instance (which may be
 * null) and the forwarding command to an exception handler.
 */
using Zenbedex.System.CommandLine.Output;
using System;

namespace Zenbedex.System.CommandLine.Commands;

public record struct ExceptionHandlingContext(
    Exception Exception,
    IOutputFormatter Formatter,
    CommandInfo CommandInfo,
    IHandlingCommandBase? CommandInstance,
    ForwardingCommand ForwardingCommand);
