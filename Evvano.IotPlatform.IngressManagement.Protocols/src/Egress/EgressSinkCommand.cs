/*
 * Command payload for an egress sink; properties are optional and the other two members are
 * obsolete.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressSinkCommand
{
    public EgressSinkPropertiesCommand? Properties { get; init; }

    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string? IngressVersion { get; init; }

    [Obsolete("Ingress has been consolidated to V2 only.")]
    public bool? HideV1EgressSink { get; init; }
}
