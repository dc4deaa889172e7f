/*
 * Creates the InvalidOperationException thrown when no configuration file location has been
 * specified.
 */
using System;

namespace Zenbedex.System.CommandLine.Internals;

internal static class ExceptionFactory
{
    public static InvalidOperationException ConfigurationFileMustBeSpecified()
    {
        return new InvalidOperationException("Configuration file location is not specified.");
    }
}
