/*
 * Stored settings of a stream group; both parts must be set.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupProperties
{
    public required StreamGroupStorage Storage { get; init; }

    public required StreamGroupDefaultStream DefaultStream { get; init; }
}
