/*
 * The same four close reasons in two spellings: kebab-case constants for V1 and PascalCase
 * constants for the newer form. Each set is also gathered into a read-only collection for
 * membership checks.
 */
namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;

public class ProvisioningOperationCloseReasonAllowedValues
{
	public const string ExpiredV1 = "expired";
	public const string TokenRefreshedV1 = "token-refreshed";
	public const string CancelledV1 = "cancelled";
	public const string GracePeriodPassedV1 = "grace-period-passed";

	public static IReadOnlyCollection<string> AllowedValuesV1 { get; } =
	[
		ExpiredV1,
		TokenRefreshedV1,
		CancelledV1,
		GracePeriodPassedV1
	];

	/// <summary>
	/// Differ from the V1 names in case and hyphens, so "Expired" and "expired" are distinct
	/// strings.
	/// </summary>
	public const string Expired = "Expired";
	public const string TokenRefreshed = "TokenRefreshed";
	public const string Cancelled = "Cancelled";
	public const string GracePeriodPassed = "GracePeriodPassed";

	public static IReadOnlyCollection<string> AllowedValues { get; } =
	[
		Expired,
		TokenRefreshed,
		Cancelled,
		GracePeriodPassed
	];
}
