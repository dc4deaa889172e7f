/*
 * Holds the result of regenerating a provisioning token. It carries the new token string together
 * with the same id, settings, display name and creator fields that ProvisioningToken has.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;

public class ProvisioningTokenRegenerateResult
{
    [Required]
    public required Guid ProvisioningTokenId { get; init; }

    [Required]
    public required string ProvisioningToken { get; init; }

    [Required]
    public required DateTimeOffset IssuedTime { get; init; }

    public string? MaxRegistrationTokenLifetime { get; init; }

    [Required]
    public required string RegistrationTokenLifetimeOverrideMode { get; init; }

    [Required]
    public required string DeviceIdOverrideMode { get; init; }

    public string? DisplayName { get; init; }

    /// <summary>
    /// CreatorObjectId has no required modifier here, unlike in ProvisioningToken, so it may be
    /// left unset when the object is built.
    /// </summary>
    public string? CreatorObjectId { get; init; }

    [Required]
    public required bool AllowInfiniteRegistrationTokenLifetime { get; init; }
}
