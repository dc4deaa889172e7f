namespace Zenbedex.System.CommandLine.Commands.Parameters;

/// <summary>
/// Allows defining validation rules for the command arguments in a <see cref="Validator"/>. The rules are executed automatically on command line run.
/// </summary>
/// <typeparam name="TParameters">The parameter type the validation rules apply to.</typeparam>
public interface IValidatableParameters<TParameters>
{
    /// <summary>
    /// Called with a validator for the same parameter type. Rules added here run before the
    /// handler.
    /// </summary>
    void Validate(Validator<TParameters> validator);
}
