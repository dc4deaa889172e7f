/*
 * Allowed operation states in two spellings, lowercase for V1 and capitalized for V2.
 */
namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;

public class ProvisioningOperationStateAllowedValues
{
	public const string PendingV1 = "pending";
	public const string CompletedV1 = "completed";
	public const string ApprovedV1 = "approved";
	public const string ClosedV1 = "closed";

	/// <summary>
	/// ProvisioningOperationStateAttribute joins these in order, giving "Allowed values: pending,
	/// completed, approved, closed".
	/// </summary>
	public static IReadOnlyCollection<string> AllowedValuesV1 { get; } =
	[
		PendingV1,
		CompletedV1,
		ApprovedV1,
		ClosedV1
	];

	public const string Pending = "Pending";
	public const string Completed = "Completed";
	public const string Approved = "Approved";
	public const string Closed = "Closed";

	public static IReadOnlyCollection<string> AllowedValues { get; } =
	[
		Pending,
		Completed,
		Approved,
		Closed
	];
}
