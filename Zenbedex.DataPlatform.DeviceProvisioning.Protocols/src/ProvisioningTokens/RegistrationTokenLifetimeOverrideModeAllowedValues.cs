/*
 * Lists the registration token lifetime override modes in lowercase for API V1 and PascalCase for
 * V2. The attribute for lifetime override modes validates input against one of the two
 * collections.
 */
using System.Collections.Generic;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;

public static class RegistrationTokenLifetimeOverrideModeAllowedValues
{
    public const string DisabledV1 = "disabled";
    public const string AllowedV1 = "allowed";
    public const string EnforceV1 = "enforce";

    /// <summary>
    /// Both lists hold the same three modes in the same order. Note that V1 spells the first mode
    /// "disabled", while the V2 value is "Disabled".
    /// </summary>
    public static IReadOnlyCollection<string> AllowedValuesV1 { get; } =
    [
        DisabledV1,
        AllowedV1,
        EnforceV1,
    ];

    public const string Disabled = "Disabled";
    public const string Allowed = "Allowed";
    public const string Enforce = "Enforce";

    public static IReadOnlyCollection<string> AllowedValues { get; } =
    [
        Disabled,
        Allowed,
        Enforce,
    ];
}
