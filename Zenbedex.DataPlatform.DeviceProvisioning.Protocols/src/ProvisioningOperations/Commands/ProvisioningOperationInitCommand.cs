/*
 * Input to start an operation: an optional device id and string attributes.
 */
namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands;

public class ProvisioningOperationInitCommand
{
	public string? DeviceId { get; set; }
	
	public IDictionary<string, string>? Attributes { get; set; }
}
