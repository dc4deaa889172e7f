/*
 * Empty class carrying the attribute for the admin ingress-partitioning partition command group.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.Admin;

[Command("admin", "ingress-partitioning", "partition", Description = "Partition-specific task for Ingress Partitioning.")]
public class AdminIngressPartitioningPartitionCommandGroup
{ }
