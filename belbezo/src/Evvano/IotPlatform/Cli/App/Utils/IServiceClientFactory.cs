/*
 * Creates service SDK clients asynchronously from the command context. Workspace management, the
 * internal clients and IAM need only a plain CommandContext. Ingress, device provisioning and
 * device management clients are bound to one workspace, so they require
 * CommandContextWithWorkspace.
 */
using Zenbedex.DataPlatform.DeviceManagement.Sdk;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning;
using Evvano.IotPlatform.Cli.App.Commands;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Iam.Sdk;
using Evvano.IotPlatform.IngressManagement.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Utils;

public interface IServiceClientFactory
{
    Task<WorkspaceManagementClient> CreateWorkspaceManagementAsync(CommandContext context, CancellationToken cancellationToken);

    Task<WorkspaceManagementClientInternal> CreateWorkspaceManagementInternalAsync(CommandContext context, CancellationToken cancellationToken);

    /// <summary>
    /// The internal ingress client takes a plain context, unlike CreateIngressManagementAsync,
    /// which needs the workspace-bound context.
    /// </summary>
    Task<IngressManagementClientInternal> CreateIngressManagementInternalAsync(CommandContext context, CancellationToken cancellationToken);

    Task<IngressManagementClientForWorkspace> CreateIngressManagementAsync(CommandContextWithWorkspace context, CancellationToken cancellationToken);

    Task<DeviceProvisioningClientForWorkspace> CreateDeviceProvisioningAsync(CommandContextWithWorkspace context, CancellationToken cancellationToken);

    Task<DeviceManagementClientForWorkspace> CreateDeviceManagementAsync(CommandContextWithWorkspace context, CancellationToken cancellationToken);

    Task<IamClient> CreateIamClient(CommandContext context, CancellationToken cancellationToken);
}
