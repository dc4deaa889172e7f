/*
 * Snapshot of one provisioning operation whose properties are set only at creation. [Required]
 * marks the ids, creation and expiration times, state and verification code. Close reason, device
 * ids, attributes and the later timestamps may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;

public class ProvisioningOperation
{
	
	[Required]
	public required Guid ProvisioningOperationId { get; init; }
	
	[Required]
	public required Guid ProvisioningTokenId { get; init; }

	[Required]
	public required DateTimeOffset CreatedTime { get; init; }

	[Required]
	public required DateTimeOffset ExpirationTime { get; init; }

	[Required]
	public required string State { get; init; }

	public string? CloseReason { get; init; }

	[Required]
	public required string VerificationCode { get; init; }

	/// <summary>
	/// Kept apart from the three source-specific device ids below, and nothing in this class links
	/// them.
	/// </summary>
	public string? DeviceId { get; init; }
	
	public string? DeviceIdFromDevice { get; init; }
	
	public string? DeviceIdFromApproval { get; init; }
	
	public string? DeviceIdFromProvisioningToken { get; init; }

	public IDictionary<string, string>? Attributes { get; init; }

	public DateTimeOffset? LastCompleteAttemptTime { get; init; }

	public DateTimeOffset? ClosedTime { get; init; }

	public DateTimeOffset? ApprovedTime { get; init; }

	public DateTimeOffset? CompletedTime { get; init; }
}
