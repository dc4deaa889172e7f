/*
 * Deletes a device by id through the device service, passing the force option along, and logs
 * success; nothing is formatted.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Devices;

[Command("devices", "device", "delete", Description = "Delete Device")]
public class DeviceDeleteCommand(
    IDeviceService deviceService,
    ILogger<DeviceDeleteCommand> logger)
{
    /// <summary>
    /// DeviceId and Force are both non-nullable and forwarded as given; what force changes is up to
    /// the device service.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<DeviceIdOptionParser>]
        DeviceIdOption DeviceId,
        [ArgumentParser<ForceOptionParser>]
        ForceOption Force) : DeviceParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await deviceService.DeleteAsync(parameters.DeviceId, parameters.Force, cancellationToken);

        logger.LogInformation("Successfully deleted device.");

        return ExitCode.Success;
    }
}
