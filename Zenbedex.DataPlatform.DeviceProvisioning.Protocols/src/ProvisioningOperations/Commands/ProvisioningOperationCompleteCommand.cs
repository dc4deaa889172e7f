/*
 * Request to complete one operation, given only its id, which must be set.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands;

public class ProvisioningOperationCompleteCommand
{
	[Required]
	public required Guid ProvisioningOperationId { get; set; }
}
