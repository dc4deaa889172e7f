/*
 * Pairs a category name with a predicate that decides which commands belong to it.
 */
namespace Zenbedex.System.CommandLine.Commands;

public readonly record struct CommandCategory(string Name, Func<CommandInfo, bool> IsCommandIncluded)
{
}
