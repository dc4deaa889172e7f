/*
 * Empty class carrying the attribute for the egress-sink create-or-update group, aliased cu.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "create-or-update", Aliases = ["cu"], Description = "Create/Update Egress Sink")]
public class EgressSinkCreateOrUpdateCommandGroup
{ }
