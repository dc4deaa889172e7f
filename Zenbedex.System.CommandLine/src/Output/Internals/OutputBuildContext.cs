/*
 * Builds, once, the output settings for a command run from the registered option callbacks: the
 * formatter list, an optional default formatter name, and optional global options for picking a
 * formatter and passing a query. Create runs first, and ConfigureRootCommand then adds those
 * options to the root command before parsing. After parsing, TryResolveFormatterAndQuery reads the
 * parse result. It validates the query first, then picks a formatter by name and creates it
 * through the descriptor's factory. All state is set at creation and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.CommandLine.Parsing;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters.Internals;
using Zenbedex.System.CommandLine.Configuration;
using Zenbedex.System.CommandLine.Configuration.Internals;
using Microsoft.Extensions.Primitives;

namespace Zenbedex.System.CommandLine.Output.Internals;

/// <summary>
/// Contains a built infrastructure for resolving output formatter.
/// </summary>
/// <remarks>
/// Feature options are built from provided options and context. Individual options are stored in separate properties.
/// </remarks>
internal class OutputBuildContext
{
    /// <summary>
    /// Each callback gets the same OutputOptions instance in list order, so a later callback
    /// overrides what an earlier one set. With a null or empty list there is no options object, and
    /// the result holds only the default formatter, no default name and neither option.
    /// </summary>
    public static OutputBuildContext Create(
        IReadOnlyList<Action<ConfigManager, OutputOptions>> optionsActions,
        ConfigurationBuildContext config)
    {
        OutputOptions? options = null;
        
        if (optionsActions is not null && optionsActions.Count > 0)
        {
            // Start with the default options in order to allow users to only modify particular values
            options = new OutputOptions();
            foreach (var action in optionsActions)
            {
                action(config.ConfigManager, options);
            }
        }

        var defaultFormatterName = options?.DefaultFormatter;
        // A null Formatters value on configured options also falls back to the single default
        // descriptor.
        var formatters = options?.Formatters ?? [OutputOptions.DefaultFormatterDescriptor];
        
        Option<string>? outputOption = null;
        // The `is true` pattern is also false when options is null, so no output option is built
        // in that case.
        if (options?.UseOutputOption is true)
        {
            StringValues? aliases = null;
            if (options.OutputOptionAlias is not null)
            {
                aliases = ParseAliases(options.OutputOptionAlias);
            }

            outputOption = PrepareFormatterOption(options.OutputOptionName, aliases, options.OutputOptionDescription, defaultFormatterName, formatters);
        }

        Option<string>? queryOption = null;
        if (options?.UseQueryOption == true)
        {
            StringValues? aliases = null;
            if (options.QueryOptionAlias is not null)
            {
                aliases = ParseAliases(options.QueryOptionAlias);
            }

            queryOption = ParameterFactory.CreateOutputQueryOption(options.QueryOptionName, aliases, options.QueryOptionDescription);
        }

        return new OutputBuildContext
        {
            _formatters = formatters,
            _outputOption = outputOption,
            _defaultFormatterName = defaultFormatterName,
            _queryOption = queryOption
        };
    }

    /// <summary>
    /// Splits a comma-separated alias list, dropping blanks and trimming spaces, so "o, fmt,,x"
    /// gives the three aliases o, fmt and x. Without a comma the string is returned whole and
    /// untrimmed as a single alias.
    /// </summary>
    private static StringValues? ParseAliases(string alias)
    {
        if (!alias.Contains(','))
        {
            return alias;
        }

        var split = alias.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        return new StringValues(split);
    }

    /// <summary>
    /// The query is checked before the formatter, so an invalid query is reported even when the
    /// formatter name is also wrong, and no formatter is created on any failure. On success the
    /// query can still be null when there is no query option or none was given.
    /// </summary>
    public bool TryResolveFormatterAndQuery(
        ParseResult parseResult,
        IConsole console,
        IServiceProvider serviceProvider,
        [NotNullWhen(true)] out IOutputFormatter? formatter,
        out OutputQuery? query,
        [NotNullWhen(false)] out CommandResponse? errorResponse)
    {
        if (!TryResolveQuery(parseResult, serviceProvider, out query, out var error))
        {
            errorResponse = CommandResponse.Error(error);
            formatter = default;
            return false;
        }

        if (!TryResolveFormatterFromResult(parseResult, out var formatterDescriptor, out error))
        {
            errorResponse = CommandResponse.Error(error);
            formatter = default;
            return false;
        }

        formatter = formatterDescriptor.Value.Factory.CreateFormatter(console, serviceProvider);
        errorResponse = null;
        return true;
    }

    /// <summary>
    /// A command-line option for selecting which output formatter to use.
    /// </summary>
    private Option<string>? _outputOption { get; init; }

    /// <summary>
    /// A list of formatters from which the user will select.
    /// </summary>
    private IReadOnlyList<OutputFormatterDescriptor> _formatters { get; init; } = null!;

    /// <summary>
    /// A name of the formatter to use by default if <see cref="_outputOption"/> is not present.
    /// </summary>
    private string? _defaultFormatterName { get; init; }
    
    /// <summary>
    /// Global option carrying a query expression; null when the query option is not enabled.
    /// </summary>
    private Option<string>? _queryOption;

    /// <summary>
    /// Falls back to the first formatter's name as the option's default, so the list must hold at
    /// least one entry. Every formatter's name, for example json and table, is passed as the
    /// option's allowed values.
    /// </summary>
    private static Option<string> PrepareFormatterOption(
        string name,
        StringValues? aliases,
        string description,
        string? defaultFormatterName,
        IReadOnlyList<OutputFormatterDescriptor> formatters)
    {
        defaultFormatterName ??= formatters[0].Name;
        var formatterNames = formatters.Select(r => r.Name).ToArray();

        return ParameterFactory.CreateOutputFormatterOption(formatterNames, defaultFormatterName, name, aliases, description);
    }

    /// <summary>
    /// Picks the descriptor in this order: a lone formatter, then a value typed for the output
    /// option, then the configured default name, then the first formatter.
    /// </summary>
    private bool TryResolveFormatterFromResult(
        ParseResult parseResult,
        [NotNullWhen(true)] out OutputFormatterDescriptor? result,
        [NotNullWhen(false)] out string? error)
    {
        // Always get the default, regardless of availability. Can trigger validation even if '_outputOption' is not available.
        var effectiveFormatterName = _defaultFormatterName;

        OutputFormatterDescriptor descriptor;

        // If there's only one formatter, always use it.
        if (_formatters.Count == 1)
        {
            descriptor = _formatters.Single();
            // The value typed for the option is never read in this branch. Only a configured
            // default that names a different formatter fails, for example default "table" against
            // a lone "json".
            if (effectiveFormatterName is not null && !CompareFormatterName(descriptor.Name, effectiveFormatterName))
            {
                error = $"Formatter '{effectiveFormatterName}' not found.";
                result = null;
                return false;
            }

            error = null;
            result = descriptor;
            return true;
        }

        // Check whether the available option was used.
        string? formatterName = null;
        if (_outputOption is not null)
        {
            var optionResult = parseResult.FindResultFor(_outputOption);
            // The value is read only when the option's result carries a token, so an output option
            // that was not typed does not override the configured default.
            if (optionResult?.Token is not null)
            {
                formatterName = parseResult.GetValueForOption(_outputOption);
            }
        }

        // '_outputOption' is not available or wasn't specified. If the default formatter is selected,
        // prefer it to formatter which appeared first.
        formatterName ??= effectiveFormatterName;

        // No formatter selected, use the first available one.
        if (formatterName is null)
        {
            error = null;
            result = _formatters[0];
            return true;
        }

        // Matching ignores case, so with formatters json and table, typing TABLE selects table.
        var selectedDescriptor = FindFormatter(_formatters, formatterName);
        if (selectedDescriptor is not null)
        {
            error = null;
            result = selectedDescriptor;
            return true;
        }

        error = $"Formatter '{formatterName}' not found.";
        result = null;
        return false;
    }

    /// <summary>
    /// Adds the options as global options so every subcommand accepts them. This has to happen
    /// before parsing, or the parse result holds nothing for them.
    /// </summary>
    public void ConfigureRootCommand(RootCommand rootCommand)
    {
        if (_outputOption is not null)
        {
            rootCommand.AddGlobalOption(_outputOption);
        }

        if (_queryOption is not null)
        {
            rootCommand.AddGlobalOption(_queryOption);
        }
    }

    /// <summary>
    /// Returns the first descriptor whose name matches, skipping entries with a null name, or null
    /// when none matches.
    /// </summary>
    private static OutputFormatterDescriptor? FindFormatter(IReadOnlyList<OutputFormatterDescriptor> formatters, string name)
    {
        foreach (var formatter in formatters)
        {
            if (formatter.Name is null)
            {
                continue;
            }

            if (CompareFormatterName(formatter.Name, name))
            {
                return formatter;
            }
        }

        return null;
    }

    private static bool CompareFormatterName(string a, string b) => a.Equals(b, StringComparison.OrdinalIgnoreCase);

    private bool TryResolveQuery(
        ParseResult parseResult,
        IServiceProvider serviceProvider,
        out OutputQuery? result,
        [NotNullWhen(false)] out string? error)
    {
        if (_queryOption is null)
        {
            result = null;
            error = null;
            return true;
        }

        // A query option that was not given yields no query and counts as success.
        var value = parseResult.GetValueForOption(_queryOption);
        if (value is null)
        {
            result = null;
            error = null;
            return true;
        }

        if (OutputQuery.TryCreate(value, out result, out error))
        {
            error = null;
            return true;
        }

        // Prefixes the parser's own message with the rejected expression so both reach the user.
        error = $"Query expression '{value}' is invalid: {error}";
        result = null;
        return false;
    }
}
