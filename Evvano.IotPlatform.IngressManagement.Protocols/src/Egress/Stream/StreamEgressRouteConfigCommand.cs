/*
 * Names the required stream group and stream that a stream egress route targets.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;

public record StreamEgressRouteConfigCommand
{
    public required string TargetStreamGroup { get; init; }

    public required string TargetStream { get; init; }
}
