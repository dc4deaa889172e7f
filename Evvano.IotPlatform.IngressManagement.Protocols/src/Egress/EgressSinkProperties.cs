/*
 * Stored sink state: enabled flag, configuration and protocol version, all required at creation.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressSinkProperties
{
    public required bool IsEnabled { get; init; }
    public required EgressSinkConfig Config { get; init; }

    public required EgressSinkProtocolVersion ProtocolVersion { get; init; }
}
