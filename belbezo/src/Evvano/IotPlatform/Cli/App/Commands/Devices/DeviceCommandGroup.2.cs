/*
 * Declares the device command group, which currently nests only the delete command.
 */
using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Devices;

[Name("device")]
[Desc("Manage Devices")]
[TopLevel(Position = 3)]
[Tag("devices")]
[NestedCommand<DeviceDeleteCommand>]
public class DeviceCommandGroup : ICommandGroup
{
}
