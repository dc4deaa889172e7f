/*
 * Holds a route's complete settings, all required: enablement, target sink name, config, input and
 * filter.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressRouteProperties
{
    public required bool IsEnabled { get; init; }

    public required string EgressSinkName { get; init; }

    public required EgressRouteConfig Config { get; init; }

    public required EgressRouteInput Input { get; init; }

    public required EgressRouteFilter Filter { get; init; }
}
