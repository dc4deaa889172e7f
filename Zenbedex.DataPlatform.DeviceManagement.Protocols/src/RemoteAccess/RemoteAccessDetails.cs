/*
 * Details of a tunnel opened to a device port, with its expiry and secure URI, kept as an
 * immutable record whose required members are enforced at construction.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenbedex.DataPlatform.DeviceManagement.Protocols.RemoteAccess;

public record RemoteAccessDetails
{
    /// <summary>
    /// SetsRequiredMembers lets with-expressions and derived records use this copy constructor
    /// without an initializer. A new required property must be copied here too, or copies will
    /// silently keep its default.
    /// </summary>
    [SetsRequiredMembers]
    protected RemoteAccessDetails(RemoteAccessDetails original)
    {
        TunnelId = original.TunnelId;
        DeviceId = original.DeviceId;
        Port = original.Port;
        ExpiresAt = original.ExpiresAt;
        TunnelSecureUri = original.TunnelSecureUri;
    }

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so it is restated
    /// here to keep object initializers working.
    /// </summary>
    public RemoteAccessDetails()
    {
    }

    public required Guid TunnelId { get; init; }
    public required string DeviceId { get; init; }
    /// <summary>
    /// ushort limits the port to 0 to 65535.
    /// </summary>
    public required ushort Port { get; init; }
    public required DateTimeOffset ExpiresAt { get; init; }
    public required string TunnelSecureUri { get; init; }
}
