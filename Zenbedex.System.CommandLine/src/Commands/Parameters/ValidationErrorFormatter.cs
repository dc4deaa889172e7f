/*
 * Builds a message string from property name, value and raw error message.
 */
namespace Zenbedex.System.CommandLine.Commands.Parameters;

public delegate string ValidationErrorFormatter<TValue>(string PropertyName, TValue PropertyValue, string ErrorMessage);
