/*
 * Empty class carrying the attribute for the instance command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Command("instance", Description = "Manage the local configuration for IoT Platform instance and account")]
public class InstanceCommandGroup
{ }
