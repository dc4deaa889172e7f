/*
 * Names a stream egress route's target group and stream. An initializer must set both, though
 * either may be null.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;

public record StreamEgressRouteConfig
{
    public required string? TargetStreamGroup { get; init; }

    public required string? TargetStream { get; init; }
}
