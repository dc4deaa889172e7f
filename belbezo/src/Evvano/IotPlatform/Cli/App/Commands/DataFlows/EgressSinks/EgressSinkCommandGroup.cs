/*
 * Empty class carrying the attribute that declares the data-flows egress-sink command group and
 * its description.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", Description = "Manage Egress Sinks (Destination where the incoming message of a given stream or Batch Completion notifications might be routed to.)")]
public class EgressSinkCommandGroup
{ }
