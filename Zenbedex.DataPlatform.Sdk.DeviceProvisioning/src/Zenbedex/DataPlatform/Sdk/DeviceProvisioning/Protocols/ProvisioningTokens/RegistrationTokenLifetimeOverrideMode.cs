namespace Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;

/// <summary>
/// Members take implicit numbers from their order, so inserting or reordering shifts the meaning of
/// stored integers.
/// </summary>
public enum RegistrationTokenLifetimeOverrideMode
{
    /// <summary>
    /// Device must use global registration token lifetime setting.
    /// </summary>
    Disabled,

    /// <summary>
    /// Device can specify its own registration token lifetime.
    /// If not specified, global registration token lifetime setting is used.
    /// </summary>
    Allowed,

    /// <summary>
    /// Device must specify its own registration token lifetime.
    /// Must always be set when creating new or regenerate registration token.
    /// </summary>
    Enforce,
}
