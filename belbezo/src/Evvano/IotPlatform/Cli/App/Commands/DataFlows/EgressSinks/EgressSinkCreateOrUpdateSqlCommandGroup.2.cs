using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// Groups SQL sink types under "sql"; PostgreSQL is the only nested command.
/// </summary>
[Desc("Create/Update SQL Egress Sink")]
[Name("sql")]
[NestedCommand<EgressSinkCreateOrUpdatePostgreSqlCommand>]
public class EgressSinkCreateOrUpdateSqlCommandGroup : ICommandGroup
{
}
