/*
 * Empty class carrying the attribute for the rbac command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Command("rbac", Description = "Manage role assignments and other RBAC concerns.")]
public class RbacCommandGroup
{ }
