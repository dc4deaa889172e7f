/*
 * Holds an option's name, optional description and tags as an immutable value; a null name throws,
 * and null tags become an empty array.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

public readonly record struct OptionInfo
{
    public OptionInfo(string name, string? description, IReadOnlyCollection<string>? tags = null)
    {
        Name = name ?? throw new ArgumentNullException(nameof(name));
        Description = description;
        Tags = tags ?? Array.Empty<string>();
    }

    public string Name { get; }

    public string? Description { get; }

    public IReadOnlyCollection<string> Tags { get; }

    /// <summary>
    /// Uses exact, case-sensitive string equality.
    /// </summary>
    public bool HasTag(string tag) => Tags.Contains(tag);
}
