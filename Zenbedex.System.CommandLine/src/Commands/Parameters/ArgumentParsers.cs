using System.CommandLine;
using System.CommandLine.Parsing;
using Zenbedex.System.CommandLine.Commands.Parameters.Internals;
using Zenbedex.System.CommandLine.Internals;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

/// <summary>
/// Parses a command-line token into a value of type T.
/// </summary>
/// <typeparam name="T">The type of the parsed value.</typeparam>
public abstract class ArgumentParser<T> : ArgumentParser
{
    /// <summary>
    /// Tries to parse an input token.
    /// </summary>
    /// <param name="rawValue">The input token.</param>
    /// <returns>Parsed value or error.</returns>
    protected abstract ArgumentParsingResult<T> ParseArgument(string rawValue);

    /// <summary>
    /// Formats the value, so that it can be presented in the help output.
    /// </summary>
    /// <param name="value">A value to be formatted.</param>
    /// <returns>Formatted value.</returns>
    public abstract string FormatValueCore(T value);

    /// <summary>
    /// Produces a successful result with the specified value.
    /// </summary>
    /// <param name="value">The value to produce in the result.</param>
    /// <returns>The successful result.</returns>
    protected ArgumentParsingResult<T> Success(T value) => new ArgumentParsingResult<T>
    {
        Value = value,
        Error = null,
    };

    /// <summary>
    /// Produces an error result with the specified message.
    /// </summary>
    /// <param name="error">The error message to produce.</param>
    /// <returns>The error result</returns>
    protected ArgumentParsingResult<T> Error(string error) => new ArgumentParsingResult<T>
    {
        Value = default,
        Error = error,
    };

    /// <summary>
    /// Parses a default value written as a string with the same rules as command-line input; on
    /// failure the result is default and the method returns false.
    /// </summary>
    public virtual bool TryResolveDefaultValue(string rawValue, [NotNullWhen(true)] out T? result)
    {
        var parsingResult = ParseArgument(rawValue);
        if (parsingResult.Error is not null)
        {
            result = default;
            return false;
        }

        result = parsingResult.Value;

        return true;
    }

    public override string FormatValue(object value)
    {
        return FormatValueCore((T)value);
    }

    /// <summary>
    /// The overloads for non-string raw values are unsupported by default, and a parser opts in by
    /// overriding them.
    /// </summary>
    public virtual bool TryResolveDefaultValue(byte rawValue, [NotNullWhen(true)] out T? result) => NotSupported(out result);

    public virtual bool TryResolveDefaultValue(bool rawValue, [NotNullWhen(true)] out T? result) => NotSupported(out result);

    public virtual bool TryResolveDefaultValue(double rawValue, [NotNullWhen(true)] out T? result) => NotSupported(out result);

    public virtual bool TryResolveDefaultValue(long rawValue, [NotNullWhen(true)] out T? result) => NotSupported(out result);

    /// <summary>
    /// A float widens to double and an int widens to long, so overriding the double or long
    /// overload also covers these.
    /// </summary>
    public virtual bool TryResolveDefaultValue(float rawValue, [NotNullWhen(true)] out T? result) => TryResolveDefaultValue((double)rawValue, out result);

    public virtual bool TryResolveDefaultValue(int rawValue, [NotNullWhen(true)] out T? result) => TryResolveDefaultValue((long)rawValue, out result);

    public virtual bool TryResolveDefaultValue<TRaw>(TRaw rawValue, [NotNullWhen(true)] out T? result)
        where TRaw : Enum => NotSupported(out result);

    public virtual bool TryResolveDefaultValue(object rawValue, [NotNullWhen(true)] out T? result) => NotSupported(out result);

    /// <summary>
    /// Bridge to System.CommandLine custom parsing: an error sets ErrorMessage, prefixed with the
    /// option or argument name, and returns default.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public T? ParseArgumentAdapted(ArgumentResult argumentResult)
    {
        // Single() throws unless there is exactly one token, so this only suits arguments that
        // take one value.
        var token = argumentResult.Tokens.Single().Value;
        var parsingResult = ParseArgument(token);

        if (parsingResult.Error is not null)
        {
            var name = ResolveName(argumentResult!);
            argumentResult.ErrorMessage = $"{name}: {parsingResult.Error}";
            return default;
        }
        else
        {
            return parsingResult.Value;
        }
    }

    /// <summary>
    /// Options are named through NamingUtils, and plain arguments by their symbol name.
    /// </summary>
    private static object ResolveName(ArgumentResult result)
    {
        return result switch
        {
            { Parent.Symbol: Option option } => NamingUtils.ResolveOptionName(option),
            _ => result.Symbol.Name,
        };
    }

    private static bool NotSupported([NotNullWhen(true)] out T? result)
    {
        result = default;
        return false;
    }
}

public abstract class ArgumentParser
{
    public abstract string FormatValue(object value);
}

[NotSupportedInUserCode]
[EditorBrowsable(EditorBrowsableState.Never)]
[Browsable(false)]
public class ArgumentParsers : IArgumentParsersBuilder
{
    /// <summary>
    /// Keyed by the exact target type, so TimeSpan and TimeSpan? each need their own parser.
    /// </summary>
    private readonly Dictionary<Type, ArgumentParser> _parsers = [];

    public ArgumentParsers()
    {
        AddDefaults();
    }

    public IArgumentParsersBuilder AddParser<T>(ArgumentParser<T> parser)
    {
        // Adding a parser for a type that is already registered replaces it, including the
        // built-in ones.
        _parsers[typeof(T)] = parser;
        return this;
    }

    public bool TryGet<T>([NotNullWhen(true)] out ArgumentParser<T>? parser)
    {
        if (TryGet(typeof(T), out var value))
        {
            // This cast holds because AddParser<T> is the only way entries are stored under
            // typeof(T).
            parser = (ArgumentParser<T>)value;
            return true;
        }

        parser = null;
        return false;
    }

    public bool TryGet(Type type, [NotNullWhen(true)] out ArgumentParser? parser)
    {
        return _parsers.TryGetValue(type, out parser);
    }

    private void AddDefaults()
    {
        this.AddParser(TimeSpanParser.Instance);
        this.AddParser(TimeSpanParser.Nullable.Instance);
    }
}
