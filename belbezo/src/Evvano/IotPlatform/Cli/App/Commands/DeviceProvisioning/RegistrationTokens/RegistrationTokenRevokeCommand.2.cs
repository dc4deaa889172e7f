/*
 * Revokes a registration token by its id and turns the service's HTTP status into a message. The
 * handler resolves the context, builds the device-provisioning client and sends the revoke call.
 * It maps OK to "already revoked", Created to "successfully revoked", and any other status to an
 * error response.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Utils;
using System.Net;
using Evvano.IotPlatform.Cli.App.Context;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens;

[Name("revoke")]
[Desc("Revoke Registration Token")]
public class RegistrationTokenRevokeCommand : IAsyncHandlingCommand<RegistrationTokenRevokeCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public RegistrationTokenRevokeCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // A context failure returns bad parameters before any client is created or request is
        // sent.
        var maybeContext = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!maybeContext.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(maybeContext.Error);
        }

        var deviceProvisioningClient = await _serviceClientFactory.CreateDeviceProvisioningAsync(maybeContext.Value, cancellationToken);

        var response = await deviceProvisioningClient.RevokeRegistrationTokenAsync(parameters.RegistrationTokenId, cancellationToken);

        // A 200 OK response is reported as a token that had already been revoked before this call.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            return CommandResponse
                .Output($"Token '{parameters.RegistrationTokenId}' has already been revoked.");
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            // A 201 Created response is the only status reported as a revocation made by this
            // call.
            return CommandResponse
                .Output($"Token '{parameters.RegistrationTokenId}' was successfully revoked.");
        }
        else
        {
            // Every other status, including other 2xx codes, ends in an error response that shows
            // the raw status code.
            return CommandResponse.Error($"Unexpected status code: {response.StatusCode}");
        }
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// The token id is typed as a Guid, so text that isn't a GUID is rejected during parsing
        /// before HandleAsync runs.
        /// </summary>
        [Option("registration-token-id", Alias = "-t", Description = "Registration Token ID")]
        public required Guid RegistrationTokenId { get; init; }
    }
}
