/*
 * Checks the set-count rules of Validator<T> on a parameter class with two options. Each case
 * builds a fresh validator, applies one rule and reads Errors, which is null when the rule holds
 * and a list of messages when it does not. The messages name the options by their --long names and
 * then list which of them were found or missing.
 */
using Zenbedex.System.CommandLine.Commands.Parameters;

namespace Belbezo.Tests.Framework;

public class ValidatorTests
{
    public class Parameters
    {
        [Option("first")] public string? First { get; init; }
        [Option("second")] public int? Second { get; init; }
    }

    /// <summary>
    /// Returns the validator's Errors after the single rule has run, so the messages of one rule
    /// are never mixed with those of another.
    /// </summary>
    static IReadOnlyList<string>? Validate(Parameters parameters, Action<Validator<Parameters>> rule)
    {
        var validator = new Validator<Parameters>(parameters);
        rule(validator);
        return validator.Errors;
    }

    [Fact]
    public void Rules_CountTheSetProperties()
    {
        // Second = 0 counts as set, so a non-null zero is a value. The three instances have zero,
        // one and two options set.
        Parameters none = new(), one = new() { First = "a" }, both = new() { First = "a", Second = 0 };

        Assert.Null(Validate(none, v => v.AllOrNone(null, p => p.First, p => p.Second)));
        Assert.Null(Validate(both, v => v.AllOrNone(null, p => p.First, p => p.Second)));
        // With one of the two options set, AllOrNone names the options that are still missing,
        // here only --second.
        Assert.Equal(["All or none of the following properties must be set: --first, --second. No value found for: --second."],
            Validate(one, v => v.AllOrNone(null, p => p.First, p => p.Second)));

        Assert.Null(Validate(one, v => v.OnlyOne(null, p => p.First, p => p.Second)));
        Assert.NotNull(Validate(none, v => v.OnlyOne(null, p => p.First, p => p.Second)));
        // A message given to the rule comes first, followed by the rule's own text, which names
        // both options that were found.
        Assert.Equal(["Pick one. Only one of the following properties must be set: --first, --second. Value found for: --first, --second."],
            Validate(both, v => v.OnlyOne("Pick one.", p => p.First, p => p.Second)));

        Assert.Null(Validate(none, v => v.OneOrNone(null, p => p.First, p => p.Second)));
        Assert.NotNull(Validate(both, v => v.OneOrNone(null, p => p.First, p => p.Second)));

        Assert.Null(Validate(none, v => v.None(null, p => p.First, p => p.Second)));
        Assert.Equal(["Following properties should not be set: --first, --second. Value found for: --first."],
            Validate(one, v => v.None(null, p => p.First, p => p.Second)));
    }
}
