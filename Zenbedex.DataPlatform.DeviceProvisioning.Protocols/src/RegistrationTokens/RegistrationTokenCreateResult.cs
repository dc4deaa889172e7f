/*
 * Holds the result of creating a registration token. It returns the new token string and its id,
 * the device, the issue time and the on-behalf flag, all init-only.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens;

public class RegistrationTokenCreateResult
{
    [Required]
    public required Guid RegistrationTokenId { get; init; }

    [Required]
    public required string RegistrationToken { get; init; }

    /// <summary>
    /// This is nullable, matching the optional expiry in the create command.
    /// </summary>
    public DateTimeOffset? ExpirationTime { get; init; }

    [Required]
    public required DateTimeOffset IssuedTime { get; init; }

    [Required]
    public required string DeviceId { get; init; }

    [Required]
    public required bool AllowOnBehalfOfRegistration { get; init; }
}
