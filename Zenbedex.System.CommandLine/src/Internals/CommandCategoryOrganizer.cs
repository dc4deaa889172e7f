/*
 * Groups a command's direct subcommands for help output into uncategorized commands and named
 * categories, then orders both. OrganizeCommands walks the subcommands once. For each
 * ForwardingCommand it reads an optional TopLevel position from its type and assigns it to the
 * first category whose IsCommandIncluded accepts it. Groups are then sorted by where their names
 * first appear in the supplied category list, and the commands inside each group are sorted by
 * position. A grouping that ends up empty is returned as null, not as an empty list.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.Reflection;
using Zenbedex.System.CommandLine.Commands;
using System.Linq;

namespace Zenbedex.System.CommandLine.Internals;

internal static class CommandCategoryOrganizer
{
    public static OrganizationResult OrganizeCommands(Command command, IReadOnlyList<CommandCategory>? categories)
    {
        // Each collection stays null until something is added to it, so a command whose
        // subcommands fall into no grouping produces null lists in the result.
        List<Command>? commandsWithoutCategory = null;
        List<CategoryWithCommands>? commandsWithCategories = null;
        Dictionary<Command, int>? relativeCommandPositions = null;

        foreach (var subcommand in command.Subcommands)
        {
            // A subcommand that is not a ForwardingCommand has no CommandInfo, so it gets no
            // position and always goes to the uncategorized list.
            var commandDefinition = subcommand as ForwardingCommand;

            var commandPosition = commandDefinition?.CommandInfo.Type.GetCustomAttribute<TopLevelAttribute>()?.Position;

            if (commandPosition != null)
            {
                relativeCommandPositions ??= new Dictionary<Command, int>();
                relativeCommandPositions.Add(subcommand, commandPosition.Value);
            }

            var commandCategorized = false;

            if (categories is not null)
            {
                foreach (var category in categories)
                {
                    // Only the first accepting category receives the command; the break stops
                    // later categories from listing it again.
                    if (commandDefinition is not null && category.IsCommandIncluded(commandDefinition.CommandInfo))
                    {
                        commandsWithCategories ??= new List<CategoryWithCommands>();
                        // An existing group is reused before a new one is made, so categories in
                        // the list that share a Name merge into a single group.
                        var commandsCategory = commandsWithCategories.SingleOrDefault(c => c.CategoryName == category.Name);

                        if (commandsCategory is null)
                        {
                            commandsCategory = new CategoryWithCommands(category.Name);
                            commandsWithCategories ??= new List<CategoryWithCommands>();
                            commandsWithCategories.Add(commandsCategory);
                        }

                        commandsCategory.Add(subcommand);
                        commandCategorized = true;
                        break;
                    }
                }
            }

            if (!commandCategorized)
            {
                commandsWithoutCategory ??= new List<Command>();
                commandsWithoutCategory.Add(subcommand);
            }
        }

        // Groups are ordered by their name's first match in categories. For example, with
        // categories [Data, Admin] the Admin group sorts after Data even if an Admin command came
        // first.
        commandsWithCategories?.Sort((a, b) =>
        {
            return Compare(a, b, categories);
        });

        // Commands are reordered only when at least one subcommand carries a TopLevel position;
        // otherwise every group keeps the subcommand order.
        if (relativeCommandPositions is not null)
        {
            commandsWithoutCategory?.Sort((a, b) => Compare(a, b, relativeCommandPositions));

            if (commandsWithCategories is not null)
            {
                foreach (var categoryWithCommands in commandsWithCategories)
                {
                    categoryWithCommands.Sort((a, b) => Compare(a, b, relativeCommandPositions));
                }
            }
        }

        return new OrganizationResult(commandsWithoutCategory, commandsWithCategories);
    }

    private static int Compare(CategoryWithCommands a, CategoryWithCommands b, IReadOnlyList<CommandCategory>? categories)
    {
        if (categories == null)
        {
            return 0;
        }

        if (a.CategoryName == b.CategoryName)
        {
            return 0;
        }

        foreach (var category in categories)
        {
            if (a.CategoryName == category.Name)
            {
                return -1;
            }

            if (b.CategoryName == category.Name)
            {
                return 1;
            }
        }

        return 0;
    }

    private static int Compare(Command a, Command b, Dictionary<Command, int> relativePositions)
    {
        // A command without a position compares as int.MinValue, so it sorts ahead of every
        // positioned one. For example, positions 5, none and 2 come out as none, 2, 5.
        var aRelativePosition = relativePositions.GetValueOrDefault(a, int.MinValue);
        var bRelativePosition = relativePositions.GetValueOrDefault(b, int.MinValue);

        return aRelativePosition.CompareTo(bRelativePosition);
    }

    /// <summary>
    /// Either list is null when no subcommand fell into it.
    /// </summary>
    public readonly record struct OrganizationResult(
        IReadOnlyList<Command>? WithoutCategory,
        IReadOnlyList<CategoryWithCommands>? WithCategory);

    /// <summary>
    /// Mutable bucket for one category's commands; Deconstruct lets callers unpack it as (name,
    /// commands) in a foreach.
    /// </summary>
    public class CategoryWithCommands(string categoryName)
    {
        private readonly List<Command> _commands = new List<Command>();

        public string CategoryName { get; } = categoryName ?? throw new ArgumentNullException(nameof(categoryName));

        public IReadOnlyList<Command> Commands => _commands;

        public void Add(Command command) => _commands.Add(command);

        public void Sort(Comparison<Command> comparer) => _commands.Sort(comparer);

        public void Deconstruct(out string categoryName, out IReadOnlyList<Command> commands)
        {
            categoryName = CategoryName;
            commands = Commands;
        }
    }
}
