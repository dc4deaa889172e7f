/*
 * Checks one property value and returns a nullable message string.
 */
namespace Zenbedex.System.CommandLine.Commands.Parameters;

public delegate string? ValidationRule<TValue>(TValue PropertyValue);
