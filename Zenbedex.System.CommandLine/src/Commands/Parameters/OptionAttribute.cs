using System;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

/// <summary>
/// Both constructor arguments are optional, so a bare [Option] is valid.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class OptionAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="OptionAttribute"/> class.
    /// </summary>
    /// <param name="name">The name of the command-line option. It should start with '--'.</param>
    /// <param name="description">The description of the command-line option.</param>
    public OptionAttribute(string? name = null, string? description = null)
    {
        // Kept as null when omitted, so another part of the program has to supply the name.
        Name = name;
        Description = description;
    }

    /// <summary>
    /// Gets the name of the command-line option. It should start with '-' or '--'.
    /// </summary>
    public string? Name { get; }

    /// <summary>
    /// Gets or initializes the description of the command-line option.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Gets or initializes the default value of the command-line option.
    /// </summary>
    /// <remarks>
    /// If the DefaultValue remains undefined, it is automatically configured with the zero value of the property type. This behaves the same as <see cref="OptionAttribute(string?, string?)"/>.
    /// </remarks>
    public object? DefaultValue { get; init; }

    /// <summary>
    /// Gets or initializes the name of the argument of the command-line option.
    /// </summary>
    public string? ArgumentHelpName { get; init; }

    /// <summary>
    /// Gets or initializes the alias of the command-line argument.
    /// </summary>
    public string? Alias { get; init; }

    /// <summary>
    /// Minimum arity of the parameter.
    /// Zero represents flag behavior (e.g. '--is-flag'), one represents mandatory parameter, (e.g. '--name &lt;value&gt;').
    /// </summary>
    public int MinArity { get; init; }

    /// <summary>
    /// Maximum arity of the parameter. Has no effect when <see cref="MinArity"/> is 0.
    /// </summary>
    public int MaxArity { get; init; }
}
