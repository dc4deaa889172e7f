/*
 * Every member is nullable, unlike EgressSinkProperties, so a command may leave any field unset.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressSinkPropertiesCommand
{
    public bool? IsEnabled { get; init; }
    public EgressSinkConfigCommand? Config { get; init; }

    public EgressSinkProtocolVersion? ProtocolVersion { get; init; }
}
