/*
 * Creates the shared options for output format, output query and debug mode. Names and aliases
 * pass through NamingUtils, so "format" becomes "--format" and "f" becomes "-f", while
 * already-dashed names stay as given. The format option restricts its value to the supplied
 * renderer names, and the query option gets a help name derived from its value type.
 */
using System.CommandLine;
using System.Text;
using Microsoft.Extensions.Primitives;

namespace Zenbedex.System.CommandLine.Commands.Parameters.Internals;

internal static class ParameterFactory
{
    public static Option<string?> CreateOutputFormatterOption(
        IReadOnlyList<string> rendererNames,
        string? defaultRendererName,
        string optionName,
        StringValues? optionAliases,
        string optionDescription)
    {
        var option = new Option<string?>(NamingUtils.ResolveOptionName(optionName), optionDescription);
        if (optionAliases is not null)
        {
            // Null entries in the alias list are skipped.
            foreach (var optionAlias in optionAliases.Value)
            {
                if (optionAlias is not null)
                {
                    option.AddAlias(NamingUtils.ResolveOptionName(optionAlias));
                }
            }
        }

        // Values outside the renderer names are rejected by the parser; the default is applied as
        // given and may be null.
        option.FromAmong(rendererNames.ToArray());
        option.SetDefaultValue(defaultRendererName);
        return option;
    }

    public static Option<string?> CreateOutputQueryOption(
        string name,
        StringValues? optionAliases,
        string description)
    {
        var option = new Option<string?>(NamingUtils.ResolveOptionName(name), description);
        if (optionAliases is not null)
        {
            foreach (var optionAlias in optionAliases.Value)
            {
                if (optionAlias is not null)
                {
                    option.AddAlias(NamingUtils.ResolveOptionName(optionAlias));
                }
            }
        }

        // For Option<string?> the value type is string, so the help name becomes "string".
        SetDefaultArgumentHelpName(option);

        return option;
    }

    /// <summary>
    /// Gets no aliases and no explicit default value.
    /// </summary>
    public static Option<bool> CreateDebugOption(string name, string description)
    {
        var option = new Option<bool>(NamingUtils.ResolveOptionName(name), description);
        return option;
    }

    private static void SetDefaultArgumentHelpName(Option option)
    {
        var type = option.ValueType;
        // Unwraps Nullable<T>, so int? is named like int.
        var underlyingType = Nullable.GetUnderlyingType(type) ?? type;

        // The fallback is the CLR type name, e.g. Boolean or Guid; the checks below replace it for
        // known types.
        var defaultName = underlyingType.Name;
        if (underlyingType == typeof(string))
        {
            defaultName = "string";
        }

        if (underlyingType.IsEnum)
        {
            defaultName = ResolveEnumArgumentHelpName(underlyingType);
        }

        // int and long both show as integer; float and double both show as double.
        if (underlyingType == typeof(int) || underlyingType == typeof(long))
        {
            defaultName = "integer";
        }

        if (underlyingType == typeof(float) || underlyingType == typeof(double))
        {
            defaultName = "double";
        }

        option.ArgumentHelpName = defaultName;
    }

    private static string ResolveEnumArgumentHelpName(Type enumType)
    {
        // An enum with members Json and Table gives "one of: Json|Table".
        var sb = new StringBuilder("one of: ");
        var firstValue = true;
        var values = Enum.GetNames(enumType);
        foreach (var value in values)
        {
            if (firstValue)
            {
                firstValue = false;
            }
            else
            {
                sb.Append('|');
            }

            sb.Append(value);
        }

        return sb.ToString();
    }
}
