namespace Zenbedex.System.CommandLine.Commands;

/// <summary>
/// Marker of a command group; its subcommands are attached with the nested command attributes.
/// </summary>
public interface ICommandGroup
{
}
