/*
 * Empty class carrying the attribute for the device-provisioning provisioning-operation command
 * group, whose description explains the approval flow and the role of the verification code shown
 * on the device.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[Command("device-provisioning", "provisioning-operation", Description = "Manage Provisioning Operations (An attempt from a device that would like to receive a registration token. Starts in a pending state and must be approved by a human which can choose to override the device id. The safest way for the technician to determine whether the provisioning operation is legit and can be approved is by reading VerificationCode from the display of the device. Optionally the device can also send arbitrary attributes about itself to prove it is eligible to receive credentials for the platform. Only after successful approval, the device receives a valid registration token containing the identity of the device.)")]
public class ProvisioningOperationCommandGroup
{ }
