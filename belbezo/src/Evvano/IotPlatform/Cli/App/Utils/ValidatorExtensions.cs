/*
 * Adds a validator rule that reports an error when a value parameter and a boolean flag parameter
 * are both set on a command.
 */
using System.Linq.Expressions;
using Zenbedex.System.CommandLine.Commands.Parameters;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.Cli.App.Utils;

[SuppressMessage("Roslynator", "RCS1175:Unused 'this' parameter", Justification = "Used by Zenbedex.System.CommandLine.Parameters.Validator<> extensions.")]
public static class ValidatorExtensions
{
    public static void ValueXorFlag<TParameters>(this Validator<TParameters> validator, Expression<Func<TParameters, object?>> valueSelector, Expression<Func<TParameters, bool?>> flagSelector)
    {
        var (valueName, valueValue) = validator.ResolveProperty(valueSelector);
        var (flagName, flagValue) = validator.ResolveProperty(flagSelector);

        // The error fires only when the value is non-null and the flag is exactly true. A flag of
        // false or null passes, so a value with a false flag is accepted.
        if (valueValue is not null && flagValue == true)
        {
            validator.AddError($"Only one of {valueName} and {flagName} can be specified.");
        }
    }
}
