/*
 * Empty class carrying the attribute for the rbac entra-id command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Command("rbac", "entra-id", Description = "Manage Microsoft Entra ID application role assignments.")]
public class RbacEntraIdCommandGroup
{ }
