/*
 * Empty class carrying the attribute for the stream egress-route command group, aliased route,
 * whose description defines egress routes.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", Aliases = ["route"], Description = "Manage Egress Routes (Egress route defines which stream publishes notifications to an egress sink. The egress route can be configured to publish Message notifications or Batch completion notifications.)")]
public class StreamEgressRouteCommandGroup
{ }
