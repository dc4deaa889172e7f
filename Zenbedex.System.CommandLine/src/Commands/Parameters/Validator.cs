using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Text;
using Zenbedex.System.CommandLine.Commands.Parameters.Internals;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

/// <summary>
/// Provides properties and methods for validating a command. 
/// An instance is created automatically by the commands analysis and passed to a validation callback if a validation is set up.
/// </summary>
/// <typeparam name="TParameters">Type of the command parameters being validated.</typeparam>
public class Validator<TParameters>
{
    /// <summary>
    /// Stays null until the first error is added, so Errors is null rather than empty for a subject
    /// that passed every rule.
    /// </summary>
    private List<string>? _errors;
    /// <summary>
    /// Gets the parameters of the command being validated.
    /// </summary>
    public TParameters Subject { get; }

    /// <summary>
    /// Creates a new instance of the validator.
    /// </summary>
    public Validator(TParameters subject)
    {
        this.Subject = subject;
    }

    /// <summary>
    /// Gets a list of error messages added by the rules.
    /// </summary>
    public IReadOnlyList<string>? Errors => _errors;

    /// <summary>
    /// Adds a custom error to the validation errors.
    /// </summary>
    /// <param name="error">Error message.</param>
    public void AddError(string error)
    {
        // Created lazily on the first error; later calls reuse the same list.
        _errors ??= [];
        _errors.Add(error);
    }

    /// <summary>
    /// Adds property-specific error.
    /// </summary>
    /// <typeparam name="TValue">Property type.</typeparam>
    /// <param name="propertyName">Name of the property that is invalid.</param>
    /// <param name="propertyValue">Property value.</param>
    /// <param name="errorMessage">Error message.</param>
    public void AddErrorForProperty<TValue>(string propertyName, TValue? propertyValue, string errorMessage, ValidationErrorFormatter<TValue>? formatter = null)
    {
        // A supplied formatter replaces the default "Name (= value): message" layout entirely.
        var message = formatter is not null
            ? formatter(propertyName, propertyValue, errorMessage)
            : $"{propertyName} (= {propertyValue}): {errorMessage}";

        AddError(message);
    }

    /// <inheritdoc cref="AddErrorForProperty{TValue}(string, TValue?, string, ValidationErrorFormatter{TValue}?)"/>
    public void AddErrorForProperty<TValue>(Expression<Func<TParameters, TValue?>> selector, string errorMessage, ValidationErrorFormatter<TValue>? formatter = null)
    {
        var (propertyName, propertyValue) = this.ResolveProperty(selector);
        AddErrorForProperty(propertyName, propertyValue, errorMessage, formatter);
    }

    /// <summary>
    /// Validates a property value.
    /// </summary>
    /// <param name="selector">Selector that picks the property value to be validated.</param>
    /// <param name="validator">A <see cref="ValidationRule{TValue}"/> method that validates given property value.</param>
    public void ValidateProperty<TValue>(Expression<Func<TParameters, TValue?>> selector, ValidationRule<TValue?> validator)
    {
        var (propertyName, propertyValue) = this.ResolveProperty(selector);

        // The rule signals success with null; any non-null string becomes the error text.
        var validationResult = validator(propertyValue);
        if (validationResult is not null)
        {
            AddErrorForProperty(propertyName, propertyValue, validationResult, null);
        }
    }

    /// <summary>
    /// Resolves a name and value of a property from a property selector. E.g. <c>ResolveProperty(s => s.MyProperty);</c>  will pick out property named MyProperty with it’s value.
    /// </summary>
    /// <typeparam name="TValue">Property type</typeparam>
    /// <param name="selector">Selector that picks the property value to be validated.</param>
    /// <returns>Name and value of a picked property.</returns>
    /// <exception cref="InvalidOperationException">Thrown if the property does not exist.</exception>
    public (string PropertyName, TValue?) ResolveProperty<TValue>(Expression<Func<TParameters, TValue?>> selector)
    {
        // Throws InvalidOperationException when the selector does not name a public instance
        // property of TParameters, so a bad selector fails here rather than producing an error
        // entry.
        var name = NamingUtils.ResolveOptionName(selector, out var selectedProperty);
        // The name is the command-line name (argument name or dashed option name), while the value
        // is read by reflection from Subject.
        var value = (TValue?)selectedProperty.GetValue(Subject);
        return (name, value);
    }

    /// <summary>
    /// Requires that all properties are set.
    /// </summary>
    /// <param name="errorMessage">Optional summary for the error.</param>
    /// <param name="propertySelectors">Selectors for the related properties.</param>
    public void All(string? errorMessage, params Expression<Func<TParameters, object?>>[] propertySelectors)
    {
        // Passes when no selected property is null; the message lists every property and then the
        // missing ones.
        AddRule(errorMessage, propertySelectors,
            v => v is null, l => l is 0,
            "Following properties must be set:",
            "No value found for:");
    }

    /// <summary>
    /// Requires that all properties are set or none of the properties is set.
    /// </summary>
    /// <param name="errorMessage">Optional summary for the error.</param>
    /// <param name="propertySelectors">Selectors for the related properties.</param>
    public void AllOrNone(string? errorMessage, params Expression<Func<TParameters, object?>>[] propertySelectors)
    {
        // Passes when either none or every one of the properties is null, e.g. 0 of 3 or 3 of 3
        // missing; 1 or 2 of 3 fails.
        AddRule(errorMessage, propertySelectors,
            v => v is null, l => l is 0 || l == propertySelectors.Length,
            "All or none of the following properties must be set:",
            "No value found for:");
    }

    /// <summary>
    /// Requires that none of the properties are set.
    /// </summary>
    /// <param name="errorMessage">Optional summary for the error.</param>
    /// <param name="propertySelectors">Selectors for the related properties.</param>
    public void None(string? errorMessage, params Expression<Func<TParameters, object?>>[] propertySelectors)
    {
        // Passes only when no property has a value; the message then names the ones that do.
        AddRule(errorMessage, propertySelectors,
            v => v is not null, v => v is 0,
            "Following properties should not be set:",
            "Value found for:");
    }

    /// <summary>
    /// Requires that at least one option is set.
    /// </summary>
    /// <param name="errorMessage">Optional summary for the error.</param>
    /// <param name="propertySelectors">Selectors for the related properties.</param>
    public void OneOrMore(string? errorMessage, params Expression<Func<TParameters, object?>>[] propertySelectors)
    {
        // No second list is given here, because on failure no property has a value to name.
        AddRule(errorMessage, propertySelectors,
            v => v is not null, v => v > 0,
            "At least one of the following properties must be set:",
            null);
    }

    /// <summary>
    /// Requires that max. one option is set.
    /// </summary>
    /// <param name="errorMessage">Optional summary for the error.</param>
    /// <param name="propertySelectors">Selectors for the related properties.</param>
    public void OneOrNone(string? errorMessage, params Expression<Func<TParameters, object?>>[] propertySelectors)
    {
        // Zero set values also pass, unlike OnlyOne.
        AddRule(errorMessage, propertySelectors,
            v => v is not null, l => l <= 1,
            "At most one of the following properties must be set:",
            "Value found for:");
    }

    /// <summary>
    /// Requires that exactly one option is set.
    /// </summary>
    /// <param name="errorMessage">Optional summary for the error.</param>
    /// <param name="propertySelectors">Selectors for the related properties.</param>
    public void OnlyOne(string? errorMessage, params Expression<Func<TParameters, object?>>[] propertySelectors)
    {
        // Exactly one non-null value passes; both zero and two or more fail.
        AddRule(errorMessage, propertySelectors,
            v => v is not null, l => l is 1,
            "Only one of the following properties must be set:",
            "Value found for:");
    }

    /// <summary>
    /// Counts properties matching propertyValueSelector and adds one error when the count is
    /// rejected. With an empty selector list the count is 0, so All, AllOrNone, None and OneOrNone
    /// pass, while OneOrMore and OnlyOne fail.
    /// </summary>
    private void AddRule(
        string? errorSummary,
        IList<Expression<Func<TParameters, object?>>> propertySelectors,
        Func<object?, bool> propertyValueSelector,
        Func<int, bool> selectPropertiesCountValidator,
        string allPropertiesErrorText,
        string? selectedPropertiesErrorText)
    {
        var resolvedProperties = GetProperties(propertySelectors);

        // "Set" means non-null only; a default value such as 0 or false counts as set.
        var selectedProperties = resolvedProperties
            .Where(p => propertyValueSelector(p.Value))
            .ToArray();

        if (selectPropertiesCountValidator(selectedProperties.Length))
        {
            return;
        }

        // Message layout: "[summary ]text a, b, c.[ selected-text x, y.]".
        var sb = new StringBuilder();

        if (errorSummary is not null)
        {
            sb.Append(errorSummary);
            sb.Append(' ');
        }

        sb.Append(allPropertiesErrorText);
        sb.Append(' ');
        // Lists every property in the rule, in selector order, not just the failing ones.
        sb.AppendJoin(", ", resolvedProperties.Select(p => p.Name));
        sb.Append('.');

        // A null selected text drops the second sentence, as OneOrMore does.
        if (selectedPropertiesErrorText is not null)
        {
            sb.Append(' ');
            sb.Append(selectedPropertiesErrorText);
            sb.Append(' ');
            sb.AppendJoin(", ", selectedProperties.Select(p => p.Name));
            sb.Append('.');
        }

        AddError(sb.ToString());
    }

    /// <summary>
    /// Resolves every selector before any check, so one bad selector throws and no error is added.
    /// </summary>
    private IList<(string Name, object? Value)> GetProperties(IList<Expression<Func<TParameters, object?>>> selectors)
    {
        var properties = new List<(string, object?)>(selectors.Count);

        foreach (var selector in selectors)
        {
            var resolved = this.ResolveProperty(selector);
            var (name, value) = resolved;
            properties.Add((name, value));
        }

        return properties;
    }
}
