/*
 * Declares the IAM HTTP routes as a Refit interface. Each attribute gives the verb and path.
 * Braced path segments are filled from the parameter of the same name, and [Body] arguments are
 * serialized as the request body.
 */
using Evvano.IotPlatform.Iam.Protocols.Subjects;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Refit;

namespace Evvano.IotPlatform.Iam.Sdk;

internal interface IHttpServiceClient : IDisposable
{
    [Get("/subjects/{subjectId}")]
    public Task<ApiResponse<Subject>> GetSubjectAsync(Guid subjectId, CancellationToken cancellationToken);

    /// <summary>
    /// The $ prefix has no holes to fill, so the route is literally /subjects/$batch/get.
    /// </summary>
    [Post($"/subjects/$batch/get")]
    public Task<ApiResponse<SubjectBatchResponse>> GetSubjectsAsync([Body] SubjectBatchRequest batchRequest, CancellationToken cancellationToken);

    /// <summary>
    /// Assign and revoke share this path and body shape, so only the HTTP verb (PUT versus DELETE)
    /// tells them apart.
    /// </summary>
    [Put("/role-assignments")]
    public Task<IApiResponse> AssignRoleAsync([Body] RoleAssignment roleAssignment, CancellationToken cancellationToken);

    [Delete("/role-assignments")]
    public Task<IApiResponse> RevokeRoleAsync([Body] RoleAssignment roleAssignment, CancellationToken cancellationToken);

    [Get("/role-assignments/workspaces/{workspaceId}")]
    public Task<ApiResponse<IReadOnlyList<RoleAssignmentWithSubjectInfo>>> ListRoleAssignmentsForWorkspace(Guid workspaceId, CancellationToken cancellationToken);
}
