/*
 * A marker attribute with no members, allowed once per class and not inherited by subclasses.
 */
namespace Zenbedex.System.CommandLine.Commands;

[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public class CommandDiscoveryAttribute : Attribute
{
}
