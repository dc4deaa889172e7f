/*
 * Exposes IAM role operations as public virtual methods over the Refit service. The public
 * constructor gets the service and a logger factory together from ServiceClientFactory. Each
 * method opens a logging scope for the request's key id, awaits the matching service call, and
 * returns the result as the SDK's Response type.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Evvano.IotPlatform.Iam.Protocols.Subjects;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Evvano.ServiceSdk.ServiceClients;
using Evvano.ServiceSdk.Serialization;

namespace Evvano.IotPlatform.Iam.Sdk;

public class IamClient
{
    private readonly ILogger<IamClient> _logger;

    public IamClient(Uri baseUri, ITokenProvider tokenProvider, PlatformClientOptions? options = null)
    {
        (Service, LoggerFactory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);
        _logger = LoggerFactory.CreateLogger<IamClient>();
    }

    /// <summary>
    /// Builds an instance with a null Service and a no-op logger, for subclasses that override the
    /// virtual methods. A base method called on such an instance dereferences the null Service.
    /// </summary>
    protected IamClient()
    {
        Service = null!;
        LoggerFactory = NullLoggerFactory.Instance;
        _logger = LoggerFactory.CreateLogger<IamClient>();
    }

    internal IHttpServiceClient Service { get; }

    internal ILoggerFactory LoggerFactory { get; }

    public virtual async Task<Response> AssignRoleAsync(RoleAssignment roleAssignment, CancellationToken cancellationToken = default)
    {
        // The scope is disposed only when the method returns, after the await, so log entries
        // written during the call carry the subject id.
        using var scope = _logger.BeginServiceRequest(roleAssignment.SubjectId, nameof(roleAssignment.SubjectId));

        var response = await Service.AssignRoleAsync(roleAssignment, cancellationToken).ConfigureAwait(false);
        return Response.FromApiResponse(response);
    }

    public virtual async Task<Response> RevokeRoleAsync(RoleAssignment roleAssignment, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(roleAssignment.SubjectId, nameof(roleAssignment.SubjectId));

        var response = await Service.RevokeRoleAsync(roleAssignment, cancellationToken).ConfigureAwait(false);
        return Response.FromApiResponse(response);
    }

    public virtual async Task<Response<IReadOnlyList<RoleAssignmentWithSubjectInfo>>> ListRoleAssignmentsForWorkspaceAsync(Guid workspaceId, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(workspaceId, nameof(workspaceId));

        var response = await Service.ListRoleAssignmentsForWorkspace(workspaceId, cancellationToken).ConfigureAwait(false);
        // This returns without calling Response.FromApiResponse. It relies on an implicit
        // conversion from the Refit ApiResponse to the declared Response type.
        return response;
    }
}
