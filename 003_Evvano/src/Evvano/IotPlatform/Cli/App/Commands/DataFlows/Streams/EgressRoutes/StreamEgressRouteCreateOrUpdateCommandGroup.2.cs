using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

/// <summary>
/// Create-or-update commands, callable as "cu"; the Service Bus sink is the only nested command.
/// </summary>
[Name("create-or-update", Alias = "cu")]
[Desc("Create/Update Egress Route")]
[NestedCommand<StreamEgressRouteCreateOrUpdateServiceBusCommand>]
public class StreamEgressRouteCreateOrUpdateCommandGroup : ICommandGroup;
