/*
 * Picks which allowed-value set the validation attributes check strings against.
 */
namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

public enum ApiVersion
{
	V1,
	V2
}
