/*
 * Pairs a filter condition with the route input it is checked against.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRouteFilterValidationCommand
{
    public required string Condition { get; init; }

    public required EgressRouteInput Input { get; init; }
}
