/*
 * Subgroup named delta under create-or-update, holding only the azure-blob Delta sink command.
 */
using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("delta")]
[Desc("Create/Update Delta Egress Sink")]
[NestedCommand<EgressSinkCreateOrUpdateDeltaAzureBlobCommand>]
public class EgressSinkCreateOrUpdateDeltaCommandGroup : ICommandGroup
{
}
