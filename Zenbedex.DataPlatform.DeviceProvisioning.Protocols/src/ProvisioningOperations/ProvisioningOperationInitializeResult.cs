/*
 * Result of starting an operation: its new id, verification code and expiration time, each
 * required and set once.
 */
namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;

using System.ComponentModel.DataAnnotations;

public class ProvisioningOperationInitializeResult
{
	[Required]
	public required Guid ProvisioningOperationId { get; init; }
	
	[Required]
	public required string VerificationCode { get; init; }

	[Required]
	public required DateTimeOffset ExpirationTime { get; init; }
}
