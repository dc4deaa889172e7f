/*
 * Empty class carrying the attribute for the devices device command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Devices;

[Command("devices", "device", Description = "Manage Devices")]
public class DeviceCommandGroup
{ }
