/*
 * Holds the result of creating a provisioning token, with init-only properties. Unlike the
 * ProvisioningToken class, it carries the token string itself along with the id, issue time and
 * settings.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;

public class ProvisioningTokenCreateResult
{
    [Required]
    public required Guid ProvisioningTokenId { get; init; }

    /// <summary>
    /// This is the token string itself, separate from ProvisioningTokenId.
    /// </summary>
    [Required]
    public required string ProvisioningToken { get; init; }

    [Required]
    public required DateTimeOffset IssuedTime { get; init; }

    public string? MaxRegistrationTokenLifetime { get; init; }

    [Required]
    public required string RegistrationTokenLifetimeOverrideMode { get; init; }

    [Required]
    public required string DeviceIdOverrideMode { get; init; }

    [Required]
    public required bool AllowInfiniteRegistrationTokenLifetime { get; init; }
}
