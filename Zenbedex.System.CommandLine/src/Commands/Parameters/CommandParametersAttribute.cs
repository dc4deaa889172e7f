/*
 * Empty marker attribute, allowed once per class, not inherited.
 */
namespace Zenbedex.System.CommandLine.Commands.Parameters;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class CommandParametersAttribute : Attribute
{
}
