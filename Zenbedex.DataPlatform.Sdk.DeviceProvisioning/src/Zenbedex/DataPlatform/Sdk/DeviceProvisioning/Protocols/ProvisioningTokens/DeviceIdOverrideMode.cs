namespace Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;

/// <summary>
/// Values are implicit, so DeviceAllow stays last to keep the numbers of the earlier members
/// unchanged.
/// </summary>
public enum DeviceIdOverrideMode
{
    /// <summary>
    /// Device can specify its own device id. Technician cannot use their own id.
    /// </summary>
    DeviceEnforce,

    /// <summary>
    /// Device can specify its own device id. Technician can use their own id as well.
    /// </summary>
    DeviceAndTechnicianAllow,

    /// <summary>
    /// Technician can specify device id. Device cannot use their own id.
    /// </summary>
    TechnicianEnforce,

    /// <summary>
    /// Technician can specify device id. Device can use their own id as well.
    /// </summary>
    TechnicianAllow,

    /// <summary>
    /// Nobody can specify device id. ID based on the public key will be used.
    /// </summary>
    Disable,

    /// <summary>
    /// Device can use their own device id.
    /// If not supplied, ID based on the public key will be used.
    /// Technician cannot use their own id.
    /// </summary>
    DeviceAllow,
}
