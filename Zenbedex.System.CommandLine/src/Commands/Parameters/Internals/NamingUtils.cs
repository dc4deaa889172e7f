/*
 * Builds command-line option and argument names from raw strings, property metadata or property
 * selector expressions. Option names get one dash when a single character and two dashes
 * otherwise. A property with no attribute name is turned into lowercase dash-separated form, while
 * argument names get no dashes. The expression overloads find the selected public property on the
 * parameters type and then apply the attribute-based rules.
 */
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Zenbedex.System.CommandLine.Commands.Parameters.Internals;

internal static class NamingUtils
{
    public static string ResolveOptionName(global::System.CommandLine.Option option) => ResolveOptionName(option.Name);

    public static string ResolveOptionName(string baseName)
    {
        // Whitespace is trimmed first; a name that already starts with a dash is returned
        // unchanged, so "-v" and "--verbose" pass through while "v" becomes "-v".
        var name = baseName.Trim();

        return name.StartsWith('-')
            ? name
            : AddOptionDashPrefix(name);
    }

    /// <summary>
    /// Strips every leading dash but does not trim whitespace.
    /// </summary>
    public static string ResolveOptionNameWithoutDashPrefix(string baseName) => baseName.TrimStart('-');

    public static string ResolveArgumentName(PropertyInfo property, ArgumentAttribute? argumentAttribute)
    {
        if (argumentAttribute?.Name is not null)
        {
            return argumentAttribute.Name;
        }

        // Without an attribute name the property name is only lowercased, e.g. FilePath becomes
        // filepath, with no dashes inserted.
        return property.Name.ToLowerInvariant();
    }

    public static string ResolveOptionName(PropertyInfo property, OptionAttribute? optionAttribute)
    {
        return AddOptionDashPrefix(ResolveOptionNameWithoutDashPrefix(property, optionAttribute));
    }

    public static string ResolveOptionNameWithoutDashPrefix(PropertyInfo property, OptionAttribute? optionAttribute)
    {
        // Leading dashes in an attribute name are stripped here, so the prefix step never sees a
        // dashed name and "--out" and "out" give the same result.
        var baseName = optionAttribute?.Name
            ?? ToLispCase(property.Name);

        return ResolveOptionNameWithoutDashPrefix(baseName);
    }

    public static string ResolveOptionName<TParameters, TValue>(
        Expression<Func<TParameters, TValue?>> parameterSelector)
    {
        return ResolveOptionName(parameterSelector, out _);
    }

    public static string ResolveOptionName<TParameters, TValue>(
        Expression<Func<TParameters, TValue?>> parameterSelector,
        out PropertyInfo property)
    {

        // we will accept property reference wraped in the "Convert" unary expression
        var memberExpression = parameterSelector.Body is UnaryExpression unaryExpression
            ? (MemberExpression)unaryExpression.Operand
            : (MemberExpression)parameterSelector.Body;

        // A body that is not a member access, or a Convert wrapping something else, fails with an
        // invalid cast above.
        var memberName = memberExpression.Member.Name;
        // The member is looked up again by name as a public instance property of TParameters; a
        // selected field or non-public member throws.
        var selectedProperty = typeof(TParameters).GetProperty(memberName, BindingFlags.Public | BindingFlags.Instance)
            ?? throw new InvalidOperationException($"Property '{memberName}' not found.");

        property = selectedProperty;
        return ResolveOptionName(property);
    }

    public static string ResolveOptionName(PropertyInfo property)
    {
        // ArgumentAttribute is checked first, so a property carrying both attributes is named as
        // an argument, without dashes.
        var argument = property.GetCustomAttribute<ArgumentAttribute>();
        if (argument is not null)
        {
            return ResolveArgumentName(property, argument);
        }

        var option = property.GetCustomAttribute<OptionAttribute>();
        return ResolveOptionName(property, option);
    }

    private static string AddOptionDashPrefix(string optionName)
    {
        if (optionName.StartsWith('-'))
        {
            throw new InvalidOperationException("Option names must be specified without '--' or '-' prefix.");
        }

        return optionName.Length == 1
            ? "-" + optionName
            : "--" + optionName;
    }

    /// <summary>
    /// A dash goes in only where a lowercase letter is followed by an uppercase one: MaxItemCount
    /// gives max-item-count, HTTPPort gives httpport and Item2Count gives item2count.
    /// </summary>
    public static string ToLispCase(ReadOnlySpan<char> name)
    {
        var sb = new StringBuilder();
        char? previousChar = null;

        foreach (var c in name)
        {
            if (char.IsUpper(c) && previousChar is not null && char.IsLower(previousChar.Value))
            {
                sb.Append('-');
            }

            sb.Append(char.ToLowerInvariant(c));
            previousChar = c;
        }

        return sb.ToString();
    }
}
