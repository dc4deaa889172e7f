/*
 * Pairs a formatter name with the factory that creates that formatter.
 */
namespace Zenbedex.System.CommandLine.Output.Internals;

internal readonly record struct OutputFormatterDescriptor(string Name, IOutputFormatterFactory Factory);
