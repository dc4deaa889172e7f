/*
 * Delegate that tests an OptionInfo and returns true or false.
 */
namespace Zenbedex.System.CommandLine.Commands.Parameters;

public delegate bool OptionFilter(OptionInfo optionInfo);
