/*
 * Request to approve one operation by its id, with optional device id, tags and registration token
 * lifetime.
 */
using System.ComponentModel.DataAnnotations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands;

public class ProvisioningOperationApproveCommand
{
	[Required]
	public required Guid ProvisioningOperationId { get; set; }

	public string? DeviceId { get; set; }

	/// <summary>
	/// TimeSpanAttribute parses with the invariant culture, so "1.02:00:00" passes while null or
	/// whitespace is accepted.
	/// </summary>
	[TimeSpan]
	public string? RegistrationTokenLifetime { get; set; }

	public IDictionary<string, object>? Tags { get; set; }
}
