namespace Zenbedex.System.CommandLine.Commands;

/// <summary>
/// Common marker of the handling command interfaces; commands are created through DI per invocation.
/// </summary>
public interface IHandlingCommandBase
{
}
