/*
 * Parses and formats durations written as whole numbers with day, hour, minute and second units,
 * such as "1d2h30s", plus the literal "0". TryParse walks the text once, filing each digit run
 * under the next matching unit in d, h, m, s order, then builds a TimeSpan from the four counts.
 * Format does the reverse: it sizes the string exactly, then writes the non-zero parts in the same
 * order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Zenbedex.System.CommandLine.Internals;

// See https://kubernetes.io/docs/reference/using-api/common-parameters-concepts/#duration-value
internal static class KubernetesTimeSpan
{
    private const string _zero = "0";

    // The order of units is important
    private static readonly char[] _units = { 'd', 'h', 'm', 's' };
    
    public static bool TryParse(string value, [NotNullWhen(true)] out TimeSpan? result, [NotNullWhen(false)] out string? error)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            error = "Value is null or whitespace.";
            result = null;
            return false;
        }
        
        // Without this case, "0" would end in digits with no unit and fail with "No unit
        // specified".
        if (value == _zero)
        {
            error = null;
            result = TimeSpan.Zero;
            return true;
        }

        var unitIndex = 0;
        Span<int> values = stackalloc int[_units.Length];
        
        var valueChars = value.AsSpan();
        var valueSpan = ReadOnlySpan<char>.Empty;
        var valueStartIndex = 0;

        for (var i = 0; i < value.Length; i++)
        {
            var c = value[i];

            if (char.IsDigit(c))
            {
                // The span grows over consecutive digits from valueStartIndex: for "12h" it is
                // "1", then "12", before 'h' is seen.
                valueSpan = valueChars[valueStartIndex..(i + 1)];
            }
            else
            {
                // Is unit
                char? unit = null;

                // Resumes after the last matched unit instead of restarting. For "1h2d", 'd' is
                // never reached again.
                for (; unitIndex < _units.Length; unitIndex++)
                {
                    var u = _units[unitIndex];
                    if (c == u)
                    {
                        unit = u;
                        break;
                    }
                }

                // Any other character lands here, including a sign, a space, or a unit that is out
                // of order or repeated. In "1h1h" the search for the second 'h' starts after 'h'
                // and fails.
                if (unit is null)
                {
                    error = $"Unexpected unit '{c}' at position {i}.";
                    result = null;
                    return false;
                }

                // A unit at the very start or right after another unit, as in "h" or "1hm", has no
                // digits.
                if (valueSpan.IsEmpty)
                {
                    error = $"Missing value for unit '{unit}' at position {i}.";
                    result = null;
                    return false;
                }

                // Digit runs that exceed int range are rejected.
                if (!int.TryParse(valueSpan, NumberStyles.Integer, null, out values[unitIndex++]))
                {
                    error = $"Value for unit '{unit}' at position {i} is too large.";
                    result = null;
                    return false;
                }

                // unitIndex has already moved past this unit, so each unit is accepted at most
                // once, and the next digit run starts after it.
                valueSpan = ReadOnlySpan<char>.Empty;
                valueStartIndex = i + 1;
            }
        }

        // "1h30" ends in digits with no unit and is rejected rather than read as minutes.
        if (!valueSpan.IsEmpty)
        {
            error = "No unit specified.";
            result = null;
            return false;
        }
        
        // Hours, minutes and seconds are not limited, so "90m" gives 1 h 30 min; a sum beyond
        // TimeSpan's range is rejected.
        try
        {
            result = new TimeSpan(days: values[0], hours: values[1], minutes: values[2], seconds: values[3]);
        }
        catch (ArgumentOutOfRangeException)
        {
            error = "Value is too large for a time span.";
            result = null;
            return false;
        }

        error = null;
        return true;
    }

    private static class Units
    {
        public const char Second = 's';
        public const char Minute = 'm';
        public const char Hour = 'h';
        public const char Day = 'd';
    }

    public static string Format(TimeSpan timeSpan)
    {
        // Only whole seconds of zero or more can be written, since the syntax has no negative sign
        // or fraction.
        if (timeSpan < TimeSpan.Zero || timeSpan.Microseconds != 0 || timeSpan.Milliseconds != 0)
        {
            throw new ArgumentOutOfRangeException(nameof(timeSpan), "TimeSpan must be >= 0 and maximum");
        }

        if (timeSpan == TimeSpan.Zero)
        {
            return _zero;
        }
        
        // The length is the digit count plus one unit letter for each non-zero part. For 1 day, 2
        // hours and 30 seconds that is 2 + 2 + 0 + 3 = 7 characters, "1d2h30s".
        return string.Create(
            length: 
                GetLenghtOfFormattedValueWithUnit(timeSpan.Days) +
                GetLenghtOfFormattedValueWithUnit(timeSpan.Hours) +
                GetLenghtOfFormattedValueWithUnit(timeSpan.Minutes) +
                GetLenghtOfFormattedValueWithUnit(timeSpan.Seconds),
            timeSpan,
            static (buffer, a) =>
            {
                var i = 0;
                i += a.Days.FormatTimeUnit(Units.Day, buffer[i..]);
                i += a.Hours.FormatTimeUnit(Units.Hour, buffer[i..]);
                i += a.Minutes.FormatTimeUnit(Units.Minute, buffer[i..]);
                _ = a.Seconds.FormatTimeUnit(Units.Second, buffer[i..]);
            });

        int GetLenghtOfFormattedValueWithUnit(int value)
        {
            // Zero parts are skipped here and in FormatTimeUnit alike, so the computed length
            // matches what is written.
            if (value <= 0)
            {
                return 0;
            }

            return GetNumberOfDigits(value) + 1;
        }

        int GetNumberOfDigits(int value)
        {
            // Counts digits by comparing against powers of ten, narrowing the range each time. 45
            // is below 1,000,000, 10,000 and 100 but not below 10, so it has 2 digits.
            if (value < 1_000_000)
            {
                if (value < 10_000)
                {
                    if (value < 100)
                    {
                        return value < 10 ? 1 : 2;
                    }
                    return value < 1_000 ? 3 : 4;
                }
                return value < 100_000 ? 5 : 6;
            }
            if (value < 100_000_000)
            {
                return value < 10_000_000 ? 7 : 8;
            }
            // int.MaxValue has 10 digits
            return value < 1_000_000_000 ? 9 : 10;
        }
    }

    internal static int FormatTimeUnit(this int value, char unit, Span<char> buffer)
    {
        // Returns the number of characters written, digits plus the unit letter. Non-positive
        // values return 0, so zero parts are left out.
        if (value <= 0)
        {
            return 0;
        }
            
        if (!value.TryFormat(buffer, out int charsWritten))
        {
            throw new InvalidOperationException($"Value '{value}' could not be formatted to buffer of len {buffer.Length}.");
        }

        buffer[charsWritten] = unit;
        return charsWritten + 1;
    }
}
