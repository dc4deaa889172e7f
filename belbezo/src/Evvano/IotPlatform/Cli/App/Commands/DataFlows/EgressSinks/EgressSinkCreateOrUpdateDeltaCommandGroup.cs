namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// Group node for Delta egress sinks; only subcommands such as azure-blob act.
/// </summary>
[Command("data-flows", "egress-sink", "create-or-update", "delta", Description = "Create/Update Delta Egress Sink")]
public class EgressSinkCreateOrUpdateDeltaCommandGroup
{ }
