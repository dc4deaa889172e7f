/*
 * Lists the device id override modes in two spellings, kebab-case for API V1 and PascalCase for
 * V2. Each spelling has a collection that DeviceIdOverrideModeAttribute checks input against. Both
 * lists hold the same six modes in the same order, so their entries pair up by position.
 */
using System.Collections.Generic;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;

public class DeviceIdOverrideModeAllowedValues
{
    public const string DeviceEnforceV1 = "device-enforce";
    public const string DeviceAndTechnicianAllowV1 = "device-and-technician-allow";
    public const string TechnicianEnforceV1 = "technician-enforce";
    public const string TechnicianAllowV1 = "technician-allow";
    public const string DisableV1 = "disable";
    public const string DeviceAllowV1 = "device-allow";

    /// <summary>
    /// Declaring a constant does not make it accepted. It must also be listed here before the
    /// attribute allows it.
    /// </summary>
    public static IReadOnlyCollection<string> AllowedValuesV1 { get; } =
    [
        DeviceEnforceV1,
        DeviceAndTechnicianAllowV1,
        TechnicianEnforceV1,
        TechnicianAllowV1,
        DisableV1,
        DeviceAllowV1,
    ];

    public const string DeviceEnforce = "DeviceEnforce";
    public const string DeviceAndTechnicianAllow = "DeviceAndTechnicianAllow";
    public const string TechnicianEnforce = "TechnicianEnforce";
    public const string TechnicianAllow = "TechnicianAllow";
    public const string Disable = "Disable";
    public const string DeviceAllow = "DeviceAllow";

    /// <summary>
    /// When a mode is added, keep this list in step with AllowedValuesV1, or one API version will
    /// accept a mode that the other rejects.
    /// </summary>
    public static IReadOnlyCollection<string> AllowedValues { get; } =
    [
        DeviceEnforce,
        DeviceAndTechnicianAllow,
        TechnicianEnforce,
        TechnicianAllow,
        Disable,
        DeviceAllow,
    ];
}
