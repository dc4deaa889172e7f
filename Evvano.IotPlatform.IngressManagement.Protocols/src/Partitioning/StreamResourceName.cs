/*
 * Names a stream by its group name and stream name, both required.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public record StreamResourceName
{
    public required string StreamGroupName { get; init; }

    public required string StreamName { get; init; }
}
