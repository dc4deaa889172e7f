/*
 * Creates a registration token for a device through the device-provisioning client. The handler
 * first resolves the target instance and workspace context, then validates the optional expiration
 * text. Only after both succeed does it build the client, send the create request and print the
 * returned value.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.Cli.App.Context;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens;

[Name("create")]
[Desc("Create Registration Token")]
public class RegistrationTokenCreateCommand : IAsyncHandlingCommand<RegistrationTokenCreateCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    /// <summary>
    /// Both dependencies are required. A null argument fails at construction rather than later
    /// inside HandleAsync.
    /// </summary>
    public RegistrationTokenCreateCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // The context is resolved before anything else, so an unknown instance label or workspace
        // returns a bad-parameters response before any expiration parsing or network call.
        var maybeContext = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!maybeContext.IsSuccess)
        {
            return CommandResponse.BadParameters<RegistrationTokenCreateCommand.Parameters>(maybeContext.Error);
        }

        // The expiration stays null when the option is omitted, and null is sent as-is in the
        // request.
        DateTimeOffset? expirationTimeResolved = null;
        if (parameters.ExpirationTime is not null)
        {
            // Parsing uses DateTimeOffset.TryParse with the current culture. Text without an
            // offset, such as '2023-05-15T22:30:15', takes the machine's local offset, so the same
            // input can mean different instants on different machines.
            if (!DateTimeOffset.TryParse(parameters.ExpirationTime, out var expirationTime))
            {
                return CommandResponse.BadParameters<RegistrationTokenCreateCommand.Parameters>("Invalid expiration time format for parameter {0}.", p => p.ExpirationTime);
            }
            else
            {
                expirationTimeResolved = expirationTime;
            }
        }

        var deviceProvisioningClient = await _serviceClientFactory.CreateDeviceProvisioningAsync(maybeContext.Value, cancellationToken);

        // The full namespace is needed because this CLI class has the same simple name as the
        // protocol request type.
        var request = new Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands.RegistrationTokenCreateCommand
        {
            DeviceId = parameters.DeviceId,
            ExpirationTime = expirationTimeResolved,
            AllowOnBehalfOfRegistration = parameters.AllowOnBehalfOfRegistration,
        };
        var response = await deviceProvisioningClient.CreateRegistrationTokenAsync(request, cancellationToken);

        return CommandResponse.Output(response.Value);
    }

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Option("device-id", Alias = "-d", Description = "Device ID")]
        public required string DeviceId { get; init; }

        [Option("expiration-time", Alias = "-e", Description = "Token expiration time. Example: '2023-05-15T22:30:15'")]
        public string? ExpirationTime { get; init; }

        /// <summary>
        /// When the flag is not given, the request is sent with false.
        /// </summary>
        [Option("allow-on-behalf-of-registration", Alias = "-b", Description = "Allow on behalf of registration", DefaultValue = false)]
        public bool AllowOnBehalfOfRegistration { get; init; }
    }
}
