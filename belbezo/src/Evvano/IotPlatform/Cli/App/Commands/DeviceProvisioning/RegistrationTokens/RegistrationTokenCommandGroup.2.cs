/*
 * Declares the registration-token command group as an empty class configured only by attributes.
 * It nests the create and revoke command classes under the device-provisioning tag, and its help
 * text explains what a Registration Token is.
 */
using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens;

/// <summary>
/// Only RegistrationTokenCreateCommand and RegistrationTokenRevokeCommand are attached here, so a
/// new registration-token command appears under this group only when another NestedCommand
/// attribute is added.
/// </summary>
[Name("registration-token")]
[Desc(
    "Manage Registration Tokens [RT] " +
    "(RT is a credential string (token) that is obtained at end of successful device provisioning. It bears the device's identity (device id) in the platform and is used to authenticate when calling Device Registration Service. " +
    "It usually has a limited lifetime and needs to be periodically refreshed, although the lifetime can vary from days to even months to support IoT devices that can be offline for longer periods.)")]
[TopLevel(Position = 3)]
[Tag("device-provisioning")]
[NestedCommand<RegistrationTokenCreateCommand>]
[NestedCommand<RegistrationTokenRevokeCommand>]
public class RegistrationTokenCommandGroup : ICommandGroup
{
}
