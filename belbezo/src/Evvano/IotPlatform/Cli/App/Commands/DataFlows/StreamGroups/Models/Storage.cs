/*
 * Two storage options, workspace or custom, among the stream-group models.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups.Models;

public enum Storage
{
    Workspace,
    Custom
}
