using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

/// <summary>
/// Command group for stream egress routes, callable as "egress-route" or "route"; it holds the get,
/// list and delete commands and the create-or-update group.
/// </summary>
[Name("egress-route", Alias = "route")]
[Desc("Manage Egress Routes (Egress route defines which stream publishes notifications to an egress sink. The egress route can be configured to publish Message notifications or Batch completion notifications.)")]
[NestedCommand<StreamEgressRouteGetCommand>]
[NestedCommand<StreamEgressRouteListCommand>]
[NestedCommand<StreamEgressRoutesDeleteCommand>]
[NestedCommandGroup<StreamEgressRouteCreateOrUpdateCommandGroup>]
public class StreamEgressRouteCommandGroup : ICommandGroup;
