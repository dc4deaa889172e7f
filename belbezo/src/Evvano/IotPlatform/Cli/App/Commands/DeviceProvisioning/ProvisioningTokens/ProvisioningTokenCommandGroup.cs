/*
 * Empty class carrying the attribute for the provisioning-token command group, whose description
 * defines provisioning tokens as credentials embedded in devices.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[Command("device-provisioning", "provisioning-token", Description = "Manage Provisioning Tokens [PT] (PT is a credential string (token) that is embedded into the devices. It is used for device authentication when calling Device Provisioning Service endpoints from a device. It may or may not contain the device’s identity depending on whether one PT is used to authenticate one or more devices.)")]
public class ProvisioningTokenCommandGroup
{ }
