/*
 * Implements the "create" subcommand that makes a new provisioning token. It resolves the instance
 * and workspace context, creates a device-provisioning client for it, and maps the command-line
 * options onto the protocol's create request. The options include the policies that later limit
 * approval: how the registration token lifetime and the device ID may be overridden, the maximum
 * lifetime, and whether an infinite lifetime is allowed. The service's response value is printed
 * as it is, with no check of the status code.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Name("create")]
[Desc("Create Provisioning Token")]
public class ProvisioningTokenCreateCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService) : IAsyncHandlingCommand<ProvisioningTokenCreateCommand.Parameters>, IHandlingCommandBase
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // A failed context resolution is returned as a parameter error, and no token is created.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var serviceClient = await _serviceClientFactory.CreateDeviceProvisioningAsync(contextResult.Value, cancellationToken);

        // The enum options are sent through ToString, which gives the member name, so
        // RegistrationTokenLifetimeOverrideMode.Allowed is sent as "Allowed" and not the lowercase
        // spelling shown in the help. The maximum lifetime uses TimeSpan.ToString, so 30 days is
        // sent as "30.00:00:00", and null stays null.
        var request = new Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands.ProvisioningTokenCreateCommand()
            {
                RegistrationTokenLifetimeOverrideMode = parameters.RegistrationTokenLifetimeOverrideMode.ToString(),
                DeviceIdOverrideMode = parameters.DeviceIdOverrideMode.ToString(),
                DisplayName = parameters.DisplayName,
                MaxRegistrationTokenLifetime = parameters.MaxRegistrationTokenLifetime?.ToString(),
                DeviceId = parameters.DeviceId,
                AllowInfiniteRegistrationTokenLifetime = parameters.AllowInfiniteRegistrationTokenLifetime,
            };

        var response = await serviceClient.CreateProvisioningTokenAsync(request, cancellationToken);

        // Unlike the approve and cancel commands, this returns the response value without checking
        // the HTTP status.
        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Option("display-name", Alias = "-n", Description = "Display name")]
        public required string DisplayName { get; init; }

        /// <summary>
        /// Defaults to 30d; the value becomes the upper limit on lifetimes of registration tokens
        /// issued through operations made with this token.
        /// </summary>
        [Option("max-registration-token-lifetime", Alias = "-l", DefaultValue = "30d", Description = "A constraint for all provisioning operations created with that token to limit the lifetime of created RTs. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)")]
        public TimeSpan? MaxRegistrationTokenLifetime { get; init; }

        /// <summary>
        /// Defaults to Allowed; it decides whether an approver may, may not or must change the
        /// registration token lifetime.
        /// </summary>
        [Option("registration-token-lifetime-override-mode", Alias = "-r", DefaultValue = RegistrationTokenLifetimeOverrideMode.Allowed, Description = "Determines the policy for changing RT lifetime during the approval of the provisioning operation. Possible values: allowed (can be overridden), disabled (cannot be overridden), enforce (must be overridden).")]
        public RegistrationTokenLifetimeOverrideMode RegistrationTokenLifetimeOverrideMode { get; init; }

        /// <summary>
        /// Defaults to DeviceAndTechnicianAllow, so both the device and the approving technician
        /// may set the device ID unless another mode is chosen.
        /// </summary>
        [Option("device-id-override-mode", Alias = "-m", DefaultValue = DeviceIdOverrideMode.DeviceAndTechnicianAllow, Description = "Determines the policy for changing the device’s identity (device id). Possible values: device-enforce (device must override during initialization), device-and-technician-allow (both device and technician during approval can override), technician-enforce (technician must override during approval), technician-allow (technician can override during approval), disable (neither device nor technician can override), device-allow (device can override during initialization).")]
        public DeviceIdOverrideMode DeviceIdOverrideMode { get; init; }

        [Option("device-id", Alias = "-d", Description = "Device ID")]
        public string? DeviceId { get; init; }

        /// <summary>
        /// False unless the flag is given, so infinite registration token lifetimes are refused by
        /// default.
        /// </summary>
        [Option("allow-infinite-registration-token-lifetime", Alias = "-a", DefaultValue = false, Description = "Determines whether a registration token with an infinite lifetime is allowed to be created.")]
        public bool AllowInfiniteRegistrationTokenLifetime { get; init; }
    }
}
