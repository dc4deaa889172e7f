/*
 * Three device authentication methods; an unset value defaults to Certificate.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Device;

public enum DeviceAuthenticationMethod
{
    Certificate,
    DeviceToken,
    Pki
}
