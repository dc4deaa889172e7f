/*
 * Pairs a storage container with a duration, and ToCommand copies both unchanged into the command
 * posted to the secure-URI endpoint, without checking the duration.
 */
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;

namespace Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;

public record WorkspaceStorageSecureUriOptions(WorkspaceStorageContainer Container, TimeSpan Duration)
{
    internal GetStorageSecureUriCommand ToCommand()
    {
        return new GetStorageSecureUriCommand
        {
            Container = Container,
            Duration = Duration
        };
    }
}
