/*
 * Handles the CLI "get" command by resolving an instance and workspace context from the options,
 * building a device provisioning client for that context, and fetching one provisioning operation
 * by either its verification code or its operation ID. The nested Parameters class carries the two
 * lookup keys along with the inherited context overrides. Its Validate method registers a rule
 * that only one of the two keys may be set.
 */
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Name("get")]
[Desc("Get Provisioning Operation using either Verification Code or Operation ID")]
public class ProvisioningOperationGetCommand : IAsyncHandlingCommand<ProvisioningOperationGetCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public ProvisioningOperationGetCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // Context resolution comes first because the client factory needs the resolved context. A
        // failed resolution is reported as a parameter error carrying the resolver's message, and
        // no client is created.
        var context = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);

        if (!context.IsSuccess) { return CommandResponse.BadParameters<Parameters>(context.Error, []); }

        var client = await _serviceClientFactory.CreateDeviceProvisioningAsync(context.Value, cancellationToken);

        // The verification code takes precedence whenever it is non-null, so the operation ID is
        // read only when no code was given.
        var provisioningOperation = parameters.VerificationCode is not null
            ? await client.GetProvisioningOperationByVerificationCodeAsync(parameters.VerificationCode, cancellationToken)
            : await client.GetProvisioningOperationByIdAsync(parameters.ProvisioningOperationId!.Value, cancellationToken);

        // The lookup result's Value is written out as is, without checking a status code, unlike
        // the list command, which reshapes only successful responses.
        return CommandResponse.Output(provisioningOperation.Value);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters, IValidatableParameters<Parameters>
    {
        [Option("verification-code", Alias = "-c", Description = "Verification Code")]
        public string? VerificationCode { get; init; }

        [Option("provisioning-operation-id", Alias = "-p", Description = "Provisioning Operation ID")]
        public Guid? ProvisioningOperationId { get; init; }

        public void Validate(Validator<Parameters> validator)
        {
            // The message names both options so the user can see which pair conflicts.
            validator.OnlyOne("When the Provisioning Operation ID is set, the Verification Code should not be set, and vice versa, allowing only one parameter to be configured at a time.",
                              p => p.VerificationCode,
                              p => p.ProvisioningOperationId);
        }
    }
}
