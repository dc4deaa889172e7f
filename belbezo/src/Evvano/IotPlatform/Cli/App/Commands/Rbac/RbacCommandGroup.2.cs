using Zenbedex.System.CommandLine.Commands;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

/// <summary>
/// Groups the role-assignment commands and the Entra ID subcommands under the top-level "rbac"
/// command.
/// </summary>
[Name("rbac"), Desc("Manage role assignments and other RBAC concerns."), TopLevel(Position = 4), Tag("other")]
[NestedCommand<RbacListRoleAssignmentsCommand>]
[NestedCommand<RbacCreateRoleAssignmentsCommand>]
[NestedCommand<RbacDeleteRoleAssignmentsCommand>]
[NestedCommandGroup<RbacEntraIdCommandGroup>]
public class RbacCommandGroup : ICommandGroup;
