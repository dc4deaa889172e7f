using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Output;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// This group is the "egress-sink" entry in the data-flows area. It offers the get, delete,
/// get-secret, list and list-routes commands and the create-or-update subgroup.
/// </summary>
[Name("egress-sink")]
[Desc($"Manage Egress Sinks (Destination where the incoming message of a given stream or Batch Completion notifications might be routed to.)")]
[TopLevel(Position = 3)]
[Tag("data-flows")]
[NestedCommand<EgressSinkGetCommand>]
[NestedCommand<EgressSinkDeleteCommand>]
[NestedCommand<EgressSinkGetSecretCommand>]
[NestedCommand<EgressSinkListCommand>]
[NestedCommand<EgressSinkListRoutesCommand>]
[NestedCommandGroup<EgressSinkCreateOrUpdateCommandGroup>]
public class EgressSinkCommandGroup : ICommandGroup
{
}
