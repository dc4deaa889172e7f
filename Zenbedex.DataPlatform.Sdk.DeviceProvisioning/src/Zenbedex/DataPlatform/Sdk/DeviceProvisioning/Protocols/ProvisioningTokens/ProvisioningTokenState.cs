/*
 * Active is the zero value, so default(ProvisioningTokenState) is Active.
 */
namespace Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;

public enum ProvisioningTokenState
{
    Active,
    Revoked,
}
