/*
 * Mirrors the route config's shape with every level nullable, so a command can leave any signal or
 * flag unset.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;

public record OtelEgressRouteConfigCommand
{
    public ApplyResourceLabelsConfig? ApplyResourceLabels { get; init; }

    public record ApplyResourceLabelsConfig
    {
        public SignalConfig? Logs { get; init; }
        public SignalConfig? Metrics { get; init; }
        public SignalConfig? Traces { get; init; }
    }

    public record SignalConfig
    {
        /// <summary>
        /// Null means the flag was not given, which differs from an explicit false.
        /// </summary>
        public bool? DeviceId { get; init; }
        public bool? SiteId { get; init; }
        public bool? StreamGroupName { get; init; }
        public bool? StreamName { get; init; }
    }
}
