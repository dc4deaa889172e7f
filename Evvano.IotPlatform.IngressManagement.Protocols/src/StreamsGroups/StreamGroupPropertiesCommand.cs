/*
 * Request form of the group properties; either part may be left null.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;

public record StreamGroupPropertiesCommand
{
    public StreamGroupStorageCommand? Storage { get; init; }

    public StreamGroupDefaultStream? DefaultStream { get; init; }
}
