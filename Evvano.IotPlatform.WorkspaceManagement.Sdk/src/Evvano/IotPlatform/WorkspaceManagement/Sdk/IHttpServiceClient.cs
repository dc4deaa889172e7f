/*
 * Declares the workspace management HTTP endpoints as a Refit interface, and Refit generates the
 * implementation from the attributes. Each method pairs one verb with one route. Parameters marked
 * [Body] are serialized as the request body, and CancellationToken parameters are passed to the
 * HTTP call rather than sent.
 */
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;
using Refit;

namespace Evvano.IotPlatform.WorkspaceManagement.Sdk;

/// <summary>
/// Methods return ApiResponse wrappers instead of bare models, so callers receive the status code
/// and headers along with the deserialized content.
/// </summary>
internal interface IHttpServiceClient : IDisposable
{
    [Post("/workspaces")]
    Task<ApiResponse<Workspace>> CreateWorkspaceAsync([Body] CreateWorkspaceCommand command, CancellationToken cancellationToken);

    /// <summary>
    /// Refit fills {workspaceId} from the parameter of the same name by formatting the Guid into
    /// the path.
    /// </summary>
    [Patch("/workspaces/{workspaceId}")]
    Task<ApiResponse<Workspace>> UpdateWorkspaceAsync(Guid workspaceId, [Body] UpdateWorkspaceCommand command, CancellationToken cancellationToken);

    [Put("/workspaces/{workspaceId}/state")]
    Task<ApiResponse<Workspace>> SetWorkspaceStateAsync(Guid workspaceId, [Body] SetWorkspaceStateCommand command, CancellationToken cancellationToken);

    [Delete("/workspaces/{workspaceId}")]
    Task<IApiResponse> DeleteWorkspaceAsync(Guid workspaceId, CancellationToken cancellationToken);

    [Delete("/workspaces/{workspaceId}/hard-delete")]
    Task<IApiResponse> HardDeleteWorkspaceAsync(Guid workspaceId, CancellationToken cancellationToken);

    [Get("/workspaces/{workspaceId}")]
    Task<ApiResponse<Workspace>> GetWorkspaceAsync(Guid workspaceId, CancellationToken cancellationToken);

    [Post("/workspaces/{workspaceId}/storage/secure-uri")]
    Task<ApiResponse<WorkspaceStorageSecureUri>> GetWorkspaceStorageSecureUriAsync(Guid workspaceId, [Body] GetStorageSecureUriCommand command, CancellationToken cancellationToken);

    [Get("/users/me/workspaces/default")]
    Task<ApiResponse<Workspace>> GetUserDefaultWorkspaceAsync(CancellationToken cancellationToken);

    [Get("/users/me/workspaces")]
    Task<ApiResponse<IReadOnlyList<Workspace>>> ListMyWorkspacesAsync(CancellationToken cancellationToken);

    [Get("/workspaces")]
    Task<ApiResponse<IReadOnlyList<Workspace>>> ListAllWorkspacesAsync(CancellationToken cancellationToken);
}
