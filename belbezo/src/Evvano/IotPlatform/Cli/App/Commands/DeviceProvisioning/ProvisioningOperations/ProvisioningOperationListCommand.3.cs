/*
 * Handles the CLI "list" command. It resolves the context and creates a device provisioning client
 * the same way as the get command, then requests provisioning operations, optionally narrowed by a
 * state given on the command line. Successful responses are flattened into
 * ProvisioningOperationListView rows for output.
 */
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.Views;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using System.Net;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Name("list")]
[Desc("List Provisioning Operations")]
public class ProvisioningOperationListCommand : IAsyncHandlingCommand<ProvisioningOperationListCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public ProvisioningOperationListCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var context = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);

        if (!context.IsSuccess) { return CommandResponse.BadParameters<Parameters>(context.Error, []); }

        var client = await _serviceClientFactory.CreateDeviceProvisioningAsync(context.Value, cancellationToken);

        // When the -s option is omitted, State stays null and is passed straight to the client,
        // which then decides how an absent filter behaves.
        var response = await client.ListProvisioningOperationsAsync(parameters.State, cancellationToken);

        // Only HTTP 200 is mapped through the view. Any other status outputs the response's Value
        // unchanged, so an error response is shown as returned rather than as table rows.
        return response.StatusCode switch
        {
            HttpStatusCode.OK => CommandResponse.Output(ProvisioningOperationListView.Create(response.Value)),
            _ => CommandResponse.Output(response.Value),
        };
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Option("provisioning-operation-state", Alias = "-s", Description = "Provisioning Operation state")]
        public ProvisioningOperationState? State { get; init; }
    }
}
