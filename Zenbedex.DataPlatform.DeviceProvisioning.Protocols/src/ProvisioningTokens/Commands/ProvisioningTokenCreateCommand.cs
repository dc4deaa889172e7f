/*
 * Carries the V2 request for creating a provisioning token. Attributes validate the lifetime text
 * with TimeSpan and check both mode strings against the PascalCase lists. It matches
 * ProvisioningTokenCreateCommandV1 except for the ApiVersion passed to the mode attributes.
 */
using System.ComponentModel.DataAnnotations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Attributes;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands;

public class ProvisioningTokenCreateCommand
{
    public string? DisplayName { get; set; }

    [TimeSpan]
    public string? MaxRegistrationTokenLifetime { get; set; }

    /// <summary>
    /// [Required] is what rejects null here, because the mode attribute lets null through.
    /// </summary>
    [Required]
    [RegistrationTokenLifetimeOverrideMode(ApiVersion.V2)]
    public required string RegistrationTokenLifetimeOverrideMode { get; set; }

    [Required]
    [DeviceIdOverrideMode(ApiVersion.V2)]
    public required string DeviceIdOverrideMode { get; set; }

    public string? DeviceId { get; set; }

    public bool AllowInfiniteRegistrationTokenLifetime { get; set; }
}
