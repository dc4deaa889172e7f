/*
 * Groups the create-or-update commands (alias cu) under the egress-sink group. It holds one
 * command each for Service Bus, Event Hub, OpenTelemetry and platform stream sinks, plus subgroups
 * for SQL and Delta sinks.
 */
using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("create-or-update", Alias = "cu")]
[Desc("Create/Update Egress Sink")]
[NestedCommand<EgressSinkCreateOrUpdateServiceBusCommand>]
[NestedCommand<EgressSinkCreateOrUpdateEventHubCommand>]
[NestedCommand<EgressSinkCreateOrUpdateOtelCommand>]
[NestedCommand<EgressSinkCreateOrUpdatePlatformStreamCommand>]
[NestedCommandGroup<EgressSinkCreateOrUpdateSqlCommandGroup>]
[NestedCommandGroup<EgressSinkCreateOrUpdateDeltaCommandGroup>]
public class EgressSinkCreateOrUpdateCommandGroup : ICommandGroup
{
}
