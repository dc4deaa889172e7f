/*
 * Carries the V1 request for creating a provisioning token. Its fields match
 * ProvisioningTokenCreateCommand, but the mode attributes are given ApiVersion.V1, so only the
 * lowercase or kebab-case spellings are accepted.
 */
using System.ComponentModel.DataAnnotations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Attributes;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Api.Models.ProvisioningTokens;

public class ProvisioningTokenCreateCommandV1
{
    public string? DisplayName { get; set; }

    [TimeSpan]
    public string? MaxRegistrationTokenLifetime { get; set; }

    /// <summary>
    /// Under V1, a V2 spelling such as "Allowed" fails validation even though it names the same
    /// mode.
    /// </summary>
    [Required]
    [RegistrationTokenLifetimeOverrideMode(ApiVersion.V1)]
    public required string RegistrationTokenLifetimeOverrideMode { get; set; }

    [Required]
    [DeviceIdOverrideMode(ApiVersion.V1)]
    public required string DeviceIdOverrideMode { get; set; }

    public string? DeviceId { get; set; }

    public bool AllowInfiniteRegistrationTokenLifetime { get; set; }
}
