/*
 * Parses time spans such as '2d16h' with KubernetesTimeSpan for TimeSpan and nullable TimeSpan
 * parameters. A failed parse becomes an error message that adds sample inputs to the parser's own
 * reason. Each parser exposes one reusable shared instance.
 */
using Zenbedex.System.CommandLine.Internals;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

public class TimeSpanParser : ArgumentParser<TimeSpan>
{
    public static TimeSpanParser Instance { get; } = new();

    protected override ArgumentParsingResult<TimeSpan> ParseArgument(string rawValue)
    {
        if (KubernetesTimeSpan.TryParse(rawValue, out var timeSpan, out var error))
        {
            // The parsed result is nullable, so it is unwrapped here for the non-nullable type.
            return Success(timeSpan.Value);
        }
        else
        {
            return Error(ConstructErrorMessage(error));
        }
    }

    private static string ConstructErrorMessage(string? error)
    {
        return "Value is not a valid time span: " + error + " Example valid values: '30s', '10m', '12h', '1d', '2d16h'.";
    }

    public override string FormatValueCore(TimeSpan value)
    {
        return KubernetesTimeSpan.Format(value);
    }

    public class Nullable : ArgumentParser<TimeSpan?>
    {
        public static Nullable Instance { get; } = new();

        public override string FormatValueCore(TimeSpan? value)
        {
            // Null formats as an empty string in help output.
            return value.HasValue ? KubernetesTimeSpan.Format(value.Value) : string.Empty;
        }

        protected override ArgumentParsingResult<TimeSpan?> ParseArgument(string rawValue)
        {
            if (KubernetesTimeSpan.TryParse(rawValue, out var timeSpan, out var error))
            {
                // Passed through as the nullable value without unwrapping.
                return Success(timeSpan);
            }
            else
            {
                return Error(ConstructErrorMessage(error));
            }
        }
    }
}
