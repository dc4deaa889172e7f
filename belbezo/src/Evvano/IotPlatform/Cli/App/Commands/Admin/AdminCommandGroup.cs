/*
 * Empty class carrying the attribute that declares the admin command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Admin;

[Command("admin", Description = "Platform administration commands.")]
public class AdminCommandGroup
{ }
