/*
 * Pending is the zero value, so default(ProvisioningOperationState) is Pending.
 */
namespace Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations;

public enum ProvisioningOperationState
{
    Pending,
    Approved,
    Completed,
    Closed,
}
