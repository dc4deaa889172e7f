/*
 * Deletes a device by id through the device-management client. The handler resolves the instance
 * and workspace context, builds the client, awaits the delete call and returns a success message
 * that includes the id.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.Cli.App.Context;

namespace Evvano.IotPlatform.Cli.App.Commands.Devices;

[Name("delete")]
[Desc("Delete Device")]
public class DeviceDeleteCommand : IAsyncHandlingCommand<DeviceDeleteCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public DeviceDeleteCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // If context resolution fails, the handler returns bad parameters and no client is
        // created.
        var maybeContext = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!maybeContext.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(maybeContext.Error);
        }

        var deviceManagementClient = await _serviceClientFactory.CreateDeviceManagementAsync(maybeContext.Value, cancellationToken);

        // The call's return value is not read. The success message below is returned as soon as
        // this await finishes without throwing.
        await deviceManagementClient.DeleteDeviceAsync(parameters.DeviceId, cancellationToken);

        return CommandResponse.Output($"Device '{parameters.DeviceId}' deleted successfully.");
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// The device id is declared with Argument, whereas the registration-token commands use
        /// Option with a flag and an alias.
        /// </summary>
        [Argument("device-id", "Device ID")]
        public required string DeviceId { get; init; }
    }
}
