/*
 * Registers the top-level stream command and groups the get, create-or-update, delete, get-secret
 * and list commands, plus the egress-route subgroup, beneath it.
 */
using Zenbedex.System.CommandLine.Commands;
using StreamEgressRouteCommandGroup = Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCommandGroup;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams
{
    /// <summary>
    /// The class holds no code. All its behavior comes from these attributes and the nested
    /// commands.
    /// </summary>
    [ Name("stream"), Desc("Manage Streams (Sequence of batches containing messages.)"), TopLevel(Position = 2), Tag("data-flows")]
    [ NestedCommand<StreamGetCommand>]
    [ NestedCommand<StreamCreateOrUpdateCommand>]
    [ NestedCommand<StreamDeleteCommand>]
    [ NestedCommand<StreamGetSecretCommand>]
    [ NestedCommand<StreamListCommand>]
    [ NestedCommandGroup<StreamEgressRouteCommandGroup>]
    public class StreamCommandGroup: ICommandGroup
    {
    }
}
