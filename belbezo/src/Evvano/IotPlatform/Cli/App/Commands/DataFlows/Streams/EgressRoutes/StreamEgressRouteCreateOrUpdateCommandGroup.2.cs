using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

/// <summary>
/// Create-or-update commands, callable as "cu"; one nested command per egress sink type.
/// </summary>
[Name("create-or-update", Alias = "cu")]
[Desc("Create/Update Egress Route")]
[NestedCommand<StreamEgressRouteCreateOrUpdateServiceBusCommand>]
[NestedCommand<StreamEgressRouteCreateOrUpdateDeltaCommand>]
[NestedCommand<StreamEgressRouteCreateOrUpdateEventHubCommand>]
[NestedCommand<StreamEgressRouteCreateOrUpdateOtelCommand>]
[NestedCommand<StreamEgressRouteCreateOrUpdatePlatformStreamCommand>]
[NestedCommand<StreamEgressRouteCreateOrUpdateSqlCommand>]
public class StreamEgressRouteCreateOrUpdateCommandGroup : ICommandGroup;
