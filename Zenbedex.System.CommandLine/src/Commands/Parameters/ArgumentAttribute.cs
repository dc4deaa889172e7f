using System;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

/// <summary>
/// Both constructor arguments are optional; Description can also be given by name, as for options.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class ArgumentAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ArgumentAttribute"/> class.
    /// </summary>
    /// <param name="name">The name of the command-line argument. It should start with '--'.</param>
    /// <param name="description">The description of the command-line argument.</param>
    public ArgumentAttribute(string? name = null, string? description = null)
    {
        Name = name;
        Description = description;
    }

    /// <summary>
    /// Gets the name of the command-line argument. It should start with '-' or '--'.
    /// </summary>
    public string? Name { get; }

    /// <summary>
    /// Gets or initializes the description of the command-line argument.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Gets or initializes the name of the argument of the command-line argument.
    /// </summary>
    public string? HelpName { get; init; }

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
