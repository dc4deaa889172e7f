/*
 * Delegate that tests a CommandInfo and returns true or false.
 */
namespace Zenbedex.System.CommandLine.Commands;

public delegate bool CommandFilter(CommandInfo commandInfo);
