/*
 * Request to cancel one operation, given only its id, which must be set.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands;

public class ProvisioningOperationCancelCommand
{
	[Required]
	public required Guid ProvisioningOperationId { get; set; }
}
