/*
 * Empty class carrying the attribute for the registration-token command group, whose description
 * defines registration tokens as the device identity credentials obtained after provisioning.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens;

[Command("device-provisioning", "registration-token", Description = "Manage Registration Tokens [RT] (RT is a credential string (token) that is obtained at end of successful device provisioning. It bears the device's identity (device id) in the platform and is used to authenticate when calling Device Registration Service. It usually has a limited lifetime and needs to be periodically refreshed, although the lifetime can vary from days to even months to support IoT devices that can be offline for longer periods.)")]
public class RegistrationTokenCommandGroup
{ }
