/*
 * Result holding a registration token and an optional expiration time.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;

public class ProvisioningOperationCompleteResult
{
	public DateTimeOffset? ExpirationTime { get; set; }
	
	/// <summary>
	/// [Required] rejects a null or empty token during validation, even though the type allows
	/// null.
	/// </summary>
	[Required]
	public required string? RegistrationToken { get; set; }
}
