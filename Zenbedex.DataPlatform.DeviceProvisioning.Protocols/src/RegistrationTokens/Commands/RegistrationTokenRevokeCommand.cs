using System;
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;

/// <summary>
/// Holds the request for revoking a registration token, identified by its id.
/// </summary>
public class RegistrationTokenRevokeCommand
{
    [Required]
    public required Guid RegistrationTokenId { get; set; }
}
