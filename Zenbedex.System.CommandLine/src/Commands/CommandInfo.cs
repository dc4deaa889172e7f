/*
 * An immutable description of a command: its name, optional short and full descriptions, tags and
 * implementing type.
 */
namespace Zenbedex.System.CommandLine.Commands;

public readonly record struct CommandInfo
{
	public CommandInfo(string name, string? shortDescription, string? fullDescription, IReadOnlyCollection<string> tags, Type commandType)
	{
		// A null name throws at once, while null tags become an empty array, so HasTag on a
		// constructed instance needs no null check.
		Name = name ?? throw new ArgumentNullException(nameof(name));
		ShortDescription = shortDescription;
		FullDescription = fullDescription;
		Tags = tags ?? Array.Empty<string>();
		Type = commandType;
	}

	public string Name { get; }

	public string? ShortDescription { get; }

	public string? FullDescription { get; }

	public IReadOnlyCollection<string> Tags { get; }

	public Type Type { get; }

	public bool HasTag(string tag) => Tags.Contains(tag);
}
