/*
 * Declares the provisioning-token command group as an empty class whose attributes alone define
 * it: its name, help text, top-level placement, the device-provisioning tag, and the create, get,
 * list and regenerate command classes nested under it.
 */
using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

/// <summary>
/// The class has no members, so changing this group means changing these attributes. Each
/// NestedCommand attribute adds one subcommand type.
/// </summary>
[Name("provisioning-token")]
[Desc(
    "Manage Provisioning Tokens [PT] " +
    "(PT is a credential string (token) that is embedded into the devices. It is used for device authentication when calling Device Provisioning Service endpoints from a device. " +
    "It may or may not contain the device’s identity depending on whether one PT is used to authenticate one or more devices.)")]
[TopLevel(Position = 1)]
[Tag("device-provisioning")]
[NestedCommand<ProvisioningTokenCreateCommand>]
[NestedCommand<ProvisioningTokenGetCommand>]
[NestedCommand<ProvisioningTokenListCommand>]
[NestedCommand<ProvisioningTokenRegenerateCommand>]
public class ProvisioningTokenCommandGroup : ICommandGroup
{
}
