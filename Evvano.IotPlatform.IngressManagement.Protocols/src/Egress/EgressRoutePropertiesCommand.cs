/*
 * Command form of route properties where every member is nullable, so any setting can be left
 * unspecified.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRoutePropertiesCommand
{
    public bool? IsEnabled { get; init; }
   
    public string? EgressSinkName { get; init; }

    public EgressRouteConfigCommand? Config { get; init; }

    public EgressRouteInput? Input { get; init; }

    public EgressRouteFilter? Filter { get; init; }
}
