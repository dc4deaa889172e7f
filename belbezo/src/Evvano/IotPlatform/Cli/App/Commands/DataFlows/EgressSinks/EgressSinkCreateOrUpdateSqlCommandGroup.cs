/*
 * Empty class carrying the attribute for the sql sub-group under egress-sink create-or-update.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "create-or-update", "sql", Description = "Create/Update SQL Egress Sink")]
public class EgressSinkCreateOrUpdateSqlCommandGroup
{ }
