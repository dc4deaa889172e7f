using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;

/// <summary>
/// Holds the request for refreshing an existing registration token, which is passed as its token
/// string.
/// </summary>
public class RegistrationTokenRefreshCommand
{
    [Required]
    public required string RegistrationToken { get; set; }
}
