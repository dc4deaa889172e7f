/*
 * Two async workspace operations, each opening a logging scope around one call to the underlying
 * HTTP service client and turning its API response into an SDK response. Hard delete converts
 * through Response.FromApiResponse, while listing relies on an explicit cast to the typed list
 * response.
 */
#nullable enable
#nullable disable
namespace Evvano.IotPlatform.WorkspaceManagement.Sdk
{
    public partial class WorkspaceManagementClientInternal
    {
        virtual public async global::System.Threading.Tasks.Task<global::Evvano.ServiceSdk.Response> HardDeleteWorkspaceAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken = default)
        {
            // Passes workspaceId, its parameter name and the method name to the scoping helper;
            // the scope is disposed when the awaited call completes or throws.
            using (global::Evvano.ServiceSdk.ServiceClients.LoggerExtensions.BeginServiceRequest1(_logger, workspaceId, "workspaceId", nameof(HardDeleteWorkspaceAsync)))
            {
                var apiResponse = await Service.HardDeleteWorkspaceAsync(workspaceId, cancellationToken).ConfigureAwait(false);
                var serviceResponse = global::Evvano.ServiceSdk.Response.FromApiResponse(apiResponse);
                return serviceResponse;
            }
        }
        virtual public async global::System.Threading.Tasks.Task<global::Evvano.ServiceSdk.Response<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>> ListAllWorkspacesAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            using (global::Evvano.ServiceSdk.ServiceClients.LoggerExtensions.BeginServiceRequest0(_logger, nameof(ListAllWorkspacesAsync)))
            {
                var apiResponse = await Service.ListAllWorkspacesAsync(cancellationToken).ConfigureAwait(false);
                // An explicit cast, not FromApiResponse, produces the typed list result here.
                var serviceResponse = (global::Evvano.ServiceSdk.Response<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)apiResponse;
                return serviceResponse;
            }
        }
    }
}
