/*
 * Holds the request for creating a registration token for one device. A null ExpirationTime leaves
 * the expiry unset.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;

public class RegistrationTokenCreateCommand
{
    [Required]
    public required string DeviceId { get; set; }

    public DateTimeOffset? ExpirationTime { get; set; }

    [Required]
    public required bool AllowOnBehalfOfRegistration { get; set; }
}
