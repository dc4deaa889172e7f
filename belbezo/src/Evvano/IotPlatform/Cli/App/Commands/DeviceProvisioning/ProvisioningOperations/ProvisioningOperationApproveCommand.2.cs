/*
 * Implements the "approve" subcommand for a provisioning operation. It resolves the instance and
 * workspace context, builds a device-provisioning client for it, works out which operation to
 * approve, and sends the approval with an optional device ID and registration token lifetime. The
 * operation is given either by its ID or by a verification code that is looked up first, and
 * Parameters.Validate asks the validator to accept only one of the two. The HTTP status of the
 * approval becomes console output: 200 and 201 are reported as success, and any other code as an
 * error.
 */
using System.Net;

using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Name("approve")]
[Desc("Approve Provisioning Operation")]
public class ProvisioningOperationApproveCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<ProvisioningOperationApproveCommand.Parameters>, IHandlingCommandBase
{
    /// <summary>
    /// Both dependencies are checked when the object is built, so a missing registration fails at
    /// construction time rather than partway through a command.
    /// </summary>
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // Context resolution must succeed before any client is created; on failure the resolver's
        // error is returned as a parameter error, and no service call is made.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        // The same workspace-bound client is used for the verification-code lookup and for the
        // approval, so both calls go to the resolved workspace.
        var dpsClient = await _serviceClientFactory.CreateDeviceProvisioningAsync(contextResult.Value, cancellationToken);
        // This may make an extra service call when a verification code was given, and it throws if
        // neither identifier is set.
        var provisioningOperationId = await ResolveOperationIdAsync(parameters, dpsClient, cancellationToken);

        // The type is fully qualified because the protocol request shares this class's name. A
        // null lifetime stays null; otherwise TimeSpan.ToString gives the constant format, so
        // 1h30m is sent as "01:30:00".
        var request = new Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands.ProvisioningOperationApproveCommand
        {
            ProvisioningOperationId = provisioningOperationId,
            DeviceId = parameters.DeviceId,
            RegistrationTokenLifetime = parameters.RegistrationTokenLifetime?.ToString(),
        };

        var response = await dpsClient.ApproveProvisioningOperationAsync(request, cancellationToken);

        // 200 means the operation was already approved or completed, and 201 means this call
        // approved it; both count as success.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            return CommandResponse.Output($"Provisioning operation '{provisioningOperationId}' is already approved or completed.");
        }

        if (response.StatusCode == HttpStatusCode.Created)
        {
            return CommandResponse.Output($"Provisioning operation '{provisioningOperationId}' approved successfully.");
        }

        // Any other status is returned as an error response instead of an exception.
        return CommandResponse.Error($"Unexpected status code: {response.StatusCode}");
    }

    /// <summary>
    /// The verification code is checked first, so if both values were set the explicit ID would be
    /// ignored.
    /// </summary>
    private static async Task<Guid> ResolveOperationIdAsync(Parameters parameters, Zenbedex.DataPlatform.Sdk.DeviceProvisioning.DeviceProvisioningClientForWorkspace dpsClient, CancellationToken cancellationToken)
    {
        if (parameters.VerificationCode is not null)
        {
            var operationResponse = await dpsClient.GetProvisioningOperationByVerificationCodeAsync(parameters.VerificationCode, cancellationToken);
            // Only the operation's ID is taken from the lookup result; the rest of the operation
            // is not used.
            return operationResponse.Value.ProvisioningOperationId;
        }

        if (parameters.ProvisioningOperationId.HasValue)
        {
            return parameters.ProvisioningOperationId.Value;
        }

        // This should not happen in valid usage, but satisfies compiler and defensive programming
        throw new InvalidOperationException("Either Verification Code or Provisioning Operation ID must be specified.");
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters, IValidatableParameters<Parameters>
    {
        [Option("verification-code", Alias = "-c", Description = "Verification Code")]
        public string? VerificationCode { get; init; }

        [Option("provisioning-operation-id", Alias = "-p", Description = "Provisioning Operation ID")]
        public Guid? ProvisioningOperationId { get; init; }

        [Option("device-id", Alias = "-d", Description = "Device ID. The device’s identity can be specified/overridden during approval.")]
        public string? DeviceId { get; init; }

        /// <summary>
        /// Left null when the option is omitted, and then the request carries no lifetime.
        /// </summary>
        [Option("registration-token-lifetime", Alias = "-l", Description = "Registration token life time. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)")]
        public TimeSpan? RegistrationTokenLifetime { get; init; }

        public void Validate(Validator<Parameters> validator)
        {
            // The two selectors name the options that exclude each other; ResolveOperationIdAsync
            // depends on one of them being set.
            validator.OnlyOne("When the Provisioning Operation ID is set, the Verification Code should not be set, and vice versa, allowing only one parameter to be configured at a time.", p => p.VerificationCode, p => p.ProvisioningOperationId);
        }
    }
}
