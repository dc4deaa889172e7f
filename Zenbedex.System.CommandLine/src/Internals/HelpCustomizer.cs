/*
 * Customizes System.CommandLine help output for a single command. CustomizeCommand registers
 * custom first-column text for each option, argument and subcommand, plus default-value text for
 * options, and replaces the layout with its own sequence of sections. That layout writes a wrapped
 * description, then usage, then subcommands, arguments and options in an order that depends on
 * whether the command has subcommands. Subcommand listings are grouped and ordered by
 * CommandCategoryOrganizer: uncategorized commands come first, then each category under its own
 * heading. Usage text is assembled from help names, completion values and arity bounds.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.CommandLine.Binding;
using System.CommandLine.Completions;
using System.CommandLine.Help;
using System.CommandLine.IO;
using System.IO;
using System.Linq;
using System.Text;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Commands.Parameters.Internals;

namespace Zenbedex.System.CommandLine.Internals;

internal static class HelpCustomizer
{
    /// <summary>
    /// Placed before each wrapped description line; its length is subtracted from the wrap width.
    /// </summary>
    private const string _indent = "  ";

    public static void CustomizeCommand(Command command, HelpBuilder helpBuilder, IReadOnlyList<CommandCategory>? commandCategories, ArgumentParsers? argumentParsers)
    {
        foreach (var child in command.Children)
        {
            if (child is Option option)
            {
                var firstColumnHelp = GetFirstColumnHelpForOption(option);
                var defaultValueHelpText = ResolveDefaultValueHelpText(option, argumentParsers);
                helpBuilder.CustomizeSymbol(option, firstColumnText: firstColumnHelp, defaultValue: defaultValueHelpText);
            }

            if (child is Argument argument)
            {
                var firstColumnHelp = GetFirstColumnHelpForArgument(argument);
                helpBuilder.CustomizeSymbol(argument, firstColumnText: firstColumnHelp, defaultValue: null);
            }

            if (child is Command subcommand)
            {
                // Passed as a delegate, so the alias text is built when help is written rather
                // than at customization time.
                helpBuilder.CustomizeSymbol(subcommand, firstColumnText: _ => GetFirstColumnHelpForCommand(subcommand));
            }
        }

        // Computed once here and captured by the layout, which picks its section order from it.
        var isCommandGroup = command.Subcommands.Count > 0;

        helpBuilder.CustomizeLayout(_ => CustomizeLayout(commandCategories, isCommandGroup));
    }


    private static string? ResolveDefaultValueHelpText(Symbol symbol, ArgumentParsers? argumentParsers)
    {
        // Returns null when there is no default, the default is null, or no parser is registered
        // for the value type; in those cases no default text is produced.
        if (symbol is not IValueDescriptor valueDescriptor
            || !valueDescriptor.HasDefaultValue)
        {
            return null;
        }

        var defaultValue = valueDescriptor.GetDefaultValue();

        if (defaultValue is null)
        {
            return null;
        }

        // Booleans are written as lower-case true or false instead of bool.ToString's True or
        // False.
        if (defaultValue is bool defaultValueBool)
        {
            return defaultValueBool ? "true" : "false";
        }

        if (argumentParsers is null || !argumentParsers.TryGet(valueDescriptor.ValueType, out var parser))
        {
            return null;
        }

        // Every other type is formatted by the parser registered for its value type.
        return parser.FormatValue(defaultValue);
    }

    private static IEnumerable<HelpSectionDelegate> CustomizeLayout(IReadOnlyList<CommandCategory>? commandCategories, bool isCommandGroup)
    {
        // The full description is preferred, falling back to Description; WriteHeading skips
        // whichever part is blank.
        yield return _ => WriteHeading(_.HelpBuilder, _.HelpBuilder.LocalizationResources.HelpDescriptionTitle(), _.Command.GetCommandFullDescription() ?? _.Command.Description, _.Output);

        yield return HelpBuilder.Default.CommandUsageSection();

        // For a command group, the subcommand list comes before options and arguments are not
        // shown. For a leaf command, arguments and options come before any subcommands.
        if (isCommandGroup)
        {
            // Command group hides command arguments.
            yield return ctx => SubcommandsSection(ctx, commandCategories);
            yield return HelpBuilder.Default.OptionsSection();
        }
        else
        {
            yield return HelpBuilder.Default.CommandArgumentsSection();
            yield return HelpBuilder.Default.OptionsSection();

            // Subcommands must appear after arguments and options.
            yield return ctx => SubcommandsSection(ctx, commandCategories);
        }

        yield return HelpBuilder.Default.AdditionalArgumentsSection();
    }

    private static void SubcommandsSection(HelpContext context, IReadOnlyList<CommandCategory>? commandCategories)
    {
        // Both lists are null when the command has no subcommands, and then the whole section,
        // including its title, is omitted.
        var (commandsWithoutCategory, commandsWithCategory) = CommandCategoryOrganizer.OrganizeCommands(context.Command, commandCategories);

        if (commandsWithoutCategory is null && commandsWithCategory is null)
        {
            return;
        }

        var builder = context.HelpBuilder;

        WriteHeading(builder, context.HelpBuilder.LocalizationResources.HelpCommandsTitle(), null, context.Output);

        // Uncategorized commands are written directly under the commands title, before any
        // category.
        if (commandsWithoutCategory is not null)
        {
            var commandRows = commandsWithoutCategory.Select(c => builder.GetTwoColumnRow(c, context)).ToList();
            builder.WriteColumns(commandRows, context);
        }

        if (commandsWithCategory is not null)
        {
            foreach (var (categoryName, commands) in commandsWithCategory)
            {
                RenderCategory(context, builder, categoryName, commands);
            }
        }
    }

    private static void RenderCategory(HelpContext context, HelpBuilder builder, string categoryName, IReadOnlyList<Command> subcommands)
    {
        var text = categoryName;

        // A colon is added only when the name lacks one, so both Data and Data: render as Data:.
        if (!text.EndsWith(':'))
        {
            text += ":";
        }

        // A blank line separates each category block from the output before it.
        context.Output.WriteLine();
        WriteHeading(builder, text, null, context.Output);
        var h = subcommands.Select(c => builder.GetTwoColumnRow(c, context)).ToList();
        builder.WriteColumns(h, context);
    }

    private static void WriteHeading(HelpBuilder builder, string heading, string? description, TextWriter writer)
    {
        if (!string.IsNullOrWhiteSpace(heading))
        {
            writer.WriteLine(heading);
        }

        if (!string.IsNullOrWhiteSpace(description))
        {
            // Wrapping uses the builder's width minus the two-space indent, so indented lines
            // still fit within MaxWidth.
            var descriptionMaxWidth = builder.MaxWidth - _indent.Length;
            var wrappedText = WrapText(description, descriptionMaxWidth);

            foreach (var part in wrappedText)
            {
                writer.Write(_indent);
                writer.WriteLine(part);
            }
        }
    }

    /// <summary>
    /// Splits on explicit line breaks first, then breaks each overlong line just after the last
    /// whitespace within maxWidth characters, or cuts at exactly maxWidth when there is none.
    /// Example with maxWidth 10 and "alpha beta gamma": the first scan covers "alpha beta" and its
    /// last space is at index 5, so it yields "alpha ". The next scan covers "beta gamma" and
    /// yields "beta ". The 5-character rest, "gamma", is yielded whole.
    /// </summary>
    private static IEnumerable<string> WrapText(string text, int maxWidth)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            yield break;
        }

        var explicitlyWrappedParts = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

        foreach (var part in explicitlyWrappedParts)
        {
            // Lines already within width pass through unchanged, including empty ones from
            // consecutive newlines.
            if (part.Length <= maxWidth)
            {
                yield return part;
                continue;
            }

            int i = 0;

            while (i < part.Length)
            {
                // The tail is yielded whole only when it is strictly shorter than maxWidth; a tail
                // exactly maxWidth long goes through the whitespace search again.
                if (part.Length - i < maxWidth)
                {
                    yield return part.Substring(i);
                    break;
                }

                var containsWhitespace = -1;

                for (int j = 0; j + i < part.Length && j < maxWidth; j++)
                {
                    if (char.IsWhiteSpace(part[i + j]))
                    {
                        // Overwritten on each whitespace found, so it ends up as the last
                        // whitespace's index plus one and the cut falls just after that
                        // whitespace.
                        containsWhitespace = j + 1;
                    }
                }

                if (containsWhitespace == -1)
                {
                    containsWhitespace = maxWidth;
                }

                yield return part.Substring(i, containsWhitespace);

                i += containsWhitespace;
            }
        }
    }

    private static string GetFirstColumnHelpForArgument(Argument argument)
    {
        var builder = new StringBuilder();

        builder.Append(argument.Name);
        builder.Append(' ');

        AppendArgumentUsage(
            argument.ValueType,
            argument.HelpName,
            argument.Arity,
            () => argument.GetCompletions(),
           builder);

        return builder.ToString();
    }

    /// <summary>
    /// Produces text such as "--output, -o &lt;path&gt; (REQUIRED)". The space after the aliases is
    /// always appended, even when no data-type text follows it.
    /// </summary>
    private static string GetFirstColumnHelpForOption(Option option)
    {
        var builder = new StringBuilder();

        AppendOptionAliases(option, builder);

        builder.Append(' ');

        AppendArgumentUsage(
            option.ValueType,
            option.ArgumentHelpName,
            option.Arity,
            () => option.GetCompletions(),
           builder);

        if (option.IsRequired)
        {
            builder.Append(" (REQUIRED)");
        }

        return builder.ToString();
    }

    /// <summary>
    /// The primary alias comes first, then the remaining aliases in their stored order, each
    /// preceded by a comma and space.
    /// </summary>
    private static void AppendOptionAliases(IdentifierSymbol symbol, StringBuilder builder)
    {
        var primaryAlias = FindPrimaryAlias(symbol);

        builder.Append(primaryAlias);

        foreach (var alias in symbol.Aliases)
        {
            if (alias == primaryAlias)
            {
                continue;
            }

            builder.Append(", ");
            builder.Append(alias);
        }
    }

    public static void AppendArgumentDataType(
        Type argumentType,
        string? helpName,
        string delimiterStart,
        string delimiterStop,
        Func<IEnumerable<CompletionItem>> completions,
        StringBuilder builder)
    {
        // Precedence: an explicit help name wins; bool and bool? with no help name show nothing.
        // Otherwise completions are joined with pipes, for example <red|green|blue>, and nothing
        // is appended when there are no completions.
        if (helpName is not null)
        {
            builder.Append(delimiterStart);
            builder.Append(helpName);
            builder.Append(delimiterStop);
        }
        else if (argumentType != typeof(bool) && argumentType != typeof(bool?))
        {
            // The completions delegate is invoked only on this branch, so completion values are
            // never computed when a help name exists or the type is boolean.
            var completionArray = completions().ToArray();

            if (completionArray.Length > 0)
            {
                var firstCompletion = true;

                builder.Append(delimiterStart);

                foreach (var completion in completionArray)
                {
                    if (firstCompletion)
                    {
                        firstCompletion = false;
                    }
                    else
                    {
                        builder.Append('|');
                    }

                    builder.Append(completion);
                }

                builder.Append(delimiterStop);
            }
        }
    }

    public static void AppendArgumentUsage(
        Type argumentType,
        string? helpName,
        ArgumentArity arity,
        Func<IEnumerable<CompletionItem>> completions,
        StringBuilder builder)
    {
        AppendArgumentDataType(
            argumentType,
            helpName,
            delimiterStart: "<",
            delimiterStop: ">",
            completions,
            builder);

        // The arity suffix appears only when more than one value is allowed. Exactly 2 gives {2},
        // 1 to 3 gives {1,3}, and ZeroOrMore gives {0,n}.
        if (arity.MaximumNumberOfValues > 1)
        {
            builder.Append(' ');
            builder.Append('{');
            builder.Append(arity.MinimumNumberOfValues);

            if (arity.MaximumNumberOfValues != arity.MinimumNumberOfValues)
            {
                builder.Append(",");

                if (arity.MaximumNumberOfValues == ArgumentArity.ZeroOrMore.MaximumNumberOfValues)
                {
                    builder.Append('n');
                }
                else
                {
                    builder.Append(arity.MaximumNumberOfValues);
                }
            }

            builder.Append('}');
        }
    }

    /// <summary>
    /// Returns the alias that equals the symbol's Name once leading dashes are stripped, e.g.
    /// --output for Name output. It throws when none matches, which makes help generation fail for
    /// that symbol.
    /// </summary>
    private static string FindPrimaryAlias(IdentifierSymbol symbol)
    {
        foreach (var alias in symbol.Aliases)
        {
            var aliasWithoutDashes = alias.StartsWith('-') ? alias.AsSpan().TrimStart('-') : alias.AsSpan();

            if (aliasWithoutDashes.SequenceEqual(symbol.Name))
            {
                return alias;
            }
        }

        throw new InvalidOperationException($"Primary alias not found for symbol name '{symbol.Name}'.");
    }


    private static string GetFirstColumnHelpForCommand(Command command)
    {
        // Returns the one alias that differs from the name; it is called only when the alias count
        // implies exactly one such alias.
        static string getSingleAlias(Command command)
        {
            foreach (var alias in command.Aliases)
            {
                if (alias != command.Name)
                {
                    return alias;
                }
            }

            throw new InvalidOperationException("No alias found.");
        }

        static string buildHelpForMultipleAlieases(Command command)
        {
            var aliases = GetSortedNonNameAliasesFromCommand(command, out var aliasLenghtTotal);
            var nameLength = command.Name.Length;
            // The exact length is the name, plus every alias, plus two characters per ", "
            // separator. For name list with aliases ls and l, the aliases sort to l, ls and the
            // result is "list, l, ls": 4 + 3 + 2×2 = 11.
            var totalLength = nameLength + aliasLenghtTotal + aliases.Length * 2;

            return string.Create(totalLength, (command.Name, aliases), static (span, state) =>
            {
                var (name, aliases) = state;
                name.CopyTo(span);
                span = span[name.Length..];

                foreach (var alias in aliases)
                {
                    span[0] = ',';
                    span[1] = ' ';
                    alias.CopyTo(span[2..]);
                    span = span[(2 + alias.Length)..];
                }
            });
        }

        // Aliases includes the command's own name, so this is the count of extra aliases.
        var arity = command.Aliases.Count - 1;

        if (arity == 0)
        {
            return command.Name;
        }
        else if (arity == 1)
        {
            return $"{command.Name}, {getSingleAlias(command)}";
        }
        else
        {
            return buildHelpForMultipleAlieases(command);
        }
    }

    /// <summary>
    /// Returns every alias other than the name, sorted with the default string comparer, and
    /// reports their combined length for exact string sizing. Sizing the array as Count - 1 relies
    /// on the name appearing among the aliases exactly once.
    /// </summary>
    internal static string[] GetSortedNonNameAliasesFromCommand(Command command, out int aliasLenghtTotal)
    {
        string[] nonNameAliases = new string[command.Aliases.Count - 1];
        int i = 0;
        aliasLenghtTotal = 0;

        foreach (var alias in command.Aliases)
        {
            if (alias != command.Name)
            {
                aliasLenghtTotal += alias.Length;
                nonNameAliases[i++] = alias;
            }
        }

        Array.Sort(nonNameAliases);
        return nonNameAliases;
    }
}
