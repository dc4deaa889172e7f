using Zenbedex.System.CommandLine.Commands;
using System.CommandLine;
using Zenbedex.System.CommandLine.Internals;
using System.ComponentModel;

namespace Zenbedex.System.CommandLine.Commands;

/// <summary>
/// Implemented per type by generated code; the default body only throws so that a missing
/// implementation fails loudly at runtime.
/// </summary>
[NotSupportedInUserCode]
[EditorBrowsable(EditorBrowsableState.Never)]
[Browsable(false)]
public interface ICommandDiscovery
{
    static virtual void ConfigureCommands(RootCommand rootCommand, CommandSetup behavior)
    {
        throw new InvalidOperationException("Implementation of this method is expected to be source-generated.");
    }
}

/// <summary>
/// May be repeated to attach several subcommands to one class.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class NestedCommandAttribute<TCommand> : Attribute
    where TCommand : IHandlingCommandBase
{
}

/// <summary>
/// May be repeated to attach several subcommand groups to one class.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class NestedCommandGroupAttribute<TCommandGroup> : Attribute
    where TCommandGroup : ICommandGroup
{
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class NameAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NameAttribute"/> class.
    /// </summary>
    /// <param name="name">The name of the command.</param>
    public NameAttribute(string name)
    {
        // Rejected as early as attribute construction, because a blank command name could not be
        // typed on the command line.
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException($"'{nameof(name)}' cannot be null or whitespace.", nameof(name));
        }

        Name = name;
    }

    /// <summary>
    /// Gets the name of the command.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Gets or initializes the alias of the command.
    /// </summary>
    public string? Alias { get; init; }
}

/// <summary>
/// Position sets the printing order; commands without an explicit value sort after all positioned
/// ones because the default is int.MaxValue.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class TopLevelAttribute : Attribute
{
    /// <summary>
    /// Gets or initializes the position of the command in the order of printing.
    /// </summary>
    public int Position { get; init; } = int.MaxValue;
}

/// <summary>
/// Values are stored as given; an empty call yields an empty array.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
public class TagAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TagAttribute"/> class.
    /// </summary>
    /// <param name="values">The values of the tag.</param>
    public TagAttribute(params string[] values)
    {
        Values = values;
    }

    /// <summary>
    /// Gets the values of the tag.
    /// </summary>
    public string[] Values { get; }
}
