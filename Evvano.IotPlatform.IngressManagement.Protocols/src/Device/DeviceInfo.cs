namespace Evvano.IotPlatform.IngressManagement.Protocols.Device;

/// <summary>
/// Known information about a device available in the ingress.
/// </summary>
public record DeviceInfo
{
    /// <summary>
    /// Id of the site which the device is a member of.
    /// May be null for unassigned devices.
    /// </summary>
    public string? SiteId { get; init; }

    /// <summary>
    /// Authentication method used by the device.
    /// Always provided when the connection is successful.
    /// May be missing in data recorded before the introduction of this field.
    /// May differ from the one specified on the device cloud object when:
    /// - the device is an an old device which has been treated as a device with any authentication method or
    /// - the device was created to use a specified authentication method and never connected, so the ingress couldn't update the authentication method property from default value.
    /// </summary>
    public DeviceAuthenticationMethod? AuthenticationMethod { get; init; }
}
