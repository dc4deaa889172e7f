/*
 * Returns the new registration token string after a refresh, together with its expiry, which may
 * be null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens;

public class RegistrationTokenRefreshResult
{
    [Required]
    public required string RegistrationToken { get; set; }

    public DateTimeOffset? ExpirationTime { get; set; }
}
