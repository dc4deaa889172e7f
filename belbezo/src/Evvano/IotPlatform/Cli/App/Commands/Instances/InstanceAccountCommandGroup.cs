/*
 * Empty class carrying the attribute for the instance account command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", "account", Description = "Manage instance accounts")]
public class InstanceAccountCommandGroup
{ }
