/*
 * Empty class carrying the attribute for the egress-route create-or-update group, aliased cu.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "create-or-update", Aliases = ["cu"], Description = "Create/Update Egress Route")]
public class StreamEgressRouteCreateOrUpdateCommandGroup
{ }
