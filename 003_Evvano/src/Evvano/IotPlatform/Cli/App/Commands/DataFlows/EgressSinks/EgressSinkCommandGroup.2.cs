using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Output;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// This group is the "egress-sink" entry in the data-flows area. It offers a get command and the
/// create-or-update subgroup.
/// </summary>
[Name("egress-sink")]
[Desc($"Manage Egress Sinks (Destination where the incoming message of a given stream or Batch Completion notifications might be routed to.)")]
[TopLevel(Position = 3)]
[Tag("data-flows")]
[NestedCommand<EgressSinkGetCommand>]
[NestedCommandGroup<EgressSinkCreateOrUpdateCommandGroup>]
public class EgressSinkCommandGroup : ICommandGroup
{
}
