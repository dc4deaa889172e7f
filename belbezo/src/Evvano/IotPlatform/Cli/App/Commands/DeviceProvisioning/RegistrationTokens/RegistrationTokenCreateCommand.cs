/*
 * Creates a registration token for a device id with an optional expiration, writes the token text
 * to the console and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens;

[Command("device-provisioning", "registration-token", "create", "Create Registration Token", ExportOutput = false)]
public class RegistrationTokenCreateCommand(
    IRegistrationTokenService registrationTokenService,
    ILogger<RegistrationTokenCreateCommand> logger)
{
    /// <summary>
    /// DeviceId is non-nullable; Expiration is nullable.
    /// </summary>
    [UseSymbols]
    public record Parameters([
            ArgumentParser<ExpirationOptionParser>]
        ExpirationOption? Expiration,
        [ArgumentParser<DeviceIdOptionParser>]
        DeviceIdOption DeviceId) : RegistrationTokenParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The service takes the device id first and the expiration second, the reverse of the
        // record's order.
        var registrationToken = await registrationTokenService.CreateAsync(
            parameters.DeviceId, parameters.Expiration, cancellationToken);

        // Printed with Console.WriteLine, not through the formatter, so no output configuration is
        // built.
        Console.WriteLine(registrationToken.Token);

        logger.LogInformation("Successfully created registration token.");

        return ExitCode.Success;
    }
}
