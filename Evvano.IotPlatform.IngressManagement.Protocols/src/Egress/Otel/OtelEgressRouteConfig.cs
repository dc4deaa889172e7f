/*
 * Holds, for an Otel egress route, which resource labels to apply to logs, metrics and traces
 * separately, and every level and flag is required, so each instance states a complete choice.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;

public record OtelEgressRouteConfig
{
    public required ApplyResourceLabelsConfig ApplyResourceLabels { get; init; }


    public record ApplyResourceLabelsConfig
    {
        public required SignalConfig Logs { get; init; }
        public required SignalConfig Metrics { get; init; }
        public required SignalConfig Traces { get; init; }
    }

    public record SignalConfig
    {
        public required bool DeviceId { get; init; }
        public required bool SiteId { get; init; }
        public required bool StreamGroupName { get; init; }
        public required bool StreamName { get; init; }
    }
}
