/*
 * Empty class carrying the attribute for the admin ingress-partitioning command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Admin;

[Command("admin", "ingress-partitioning", Description = "Ingress partitionining management.")]
public class AdminIngressPartitioningCommandGroup
{ }
