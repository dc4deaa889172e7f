/*
 * Lists the two provisioning token states in lowercase for API V1 and capitalised for V2.
 * ProvisioningTokenStateAttribute checks input against the collection that matches its version.
 */
using System.Collections.Generic;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;

public class ProvisioningTokenStateAllowedValues
{
    public const string ActiveV1 = "active";
    public const string RevokedV1 = "revoked";

    public static IReadOnlyCollection<string> AllowedValuesV1 { get; } =
    [
        ActiveV1,
        RevokedV1,
    ];

    public const string Active = "Active";
    public const string Revoked = "Revoked";

    /// <summary>
    /// A state counts only when it appears in these collections.
    /// </summary>
    public static IReadOnlyCollection<string> AllowedValues { get; } =
    [
        Active,
        Revoked,
    ];
}
