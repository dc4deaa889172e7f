/*
 * Describes a stored provisioning token: its id, issue time, lifetime and device id rules, display
 * name and creator. Every property is init-only, so an instance cannot change once built.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;

public class ProvisioningToken
{
    [Required]
    public required Guid ProvisioningTokenId { get; init; }

    [Required]
    public required DateTimeOffset IssuedTime { get; init; }

    public string? MaxRegistrationTokenLifetime { get; init; }

    [Required]
    public required string RegistrationTokenLifetimeOverrideMode { get; init; }

    [Required]
    public required string DeviceIdOverrideMode { get; init; }

    public string? DisplayName { get; init; }

    /// <summary>
    /// The required keyword forces callers to set CreatorObjectId explicitly, but the value set may
    /// be null.
    /// </summary>
    public required string? CreatorObjectId { get; init; }

    [Required]
    public required bool AllowInfiniteRegistrationTokenLifetime { get; init; }
}
