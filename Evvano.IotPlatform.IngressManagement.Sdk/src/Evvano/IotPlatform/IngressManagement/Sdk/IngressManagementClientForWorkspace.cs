using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Refit;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Evvano.ServiceSdk.ServiceClients;
using Evvano.ServiceSdk.Serialization;
using Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.IngressManagement.Protocols.Workspaces;

namespace Evvano.IotPlatform.IngressManagement.Sdk;

public class IngressManagementClientForWorkspace
{
    private readonly ILogger<IngressManagementClientForWorkspace> _logger;
    private readonly IHttpServiceClient _service;
    /// <summary>
    /// Holds a second service client that differs from _service only in its retry policy. Only
    /// CreateOrUpdateStreamAsync uses it, so a longer retry budget for stream writes does not
    /// lengthen any other call.
    /// </summary>
    private readonly IHttpServiceClient _serviceForStreamCreateOrUpdate;
    /// <summary>
    /// Starts from RetryPolicyOptions.Default and sets a total budget of 2 minutes, with each
    /// attempt capped at 32 seconds. With these numbers the budget covers at most about 3
    /// full-length attempts (3 × 32 s = 96 s ≤ 120 s, while 4 × 32 s = 128 s would exceed it).
    /// </summary>
    private static readonly RetryPolicyOptions _defaultStreamCreateOrUpdateRetryPolicyOptions = RetryPolicyOptions.Default with
    {
        TotalTimeout = TimeSpan.FromMinutes(2),
        SingleRetryTimeout = TimeSpan.FromSeconds(32)
    };
    /// <summary>
    /// Initializes a new instance of <see cref="IngressManagementClientForWorkspace"/>.
    /// </summary>
    /// <param name="baseUri">Service base URI used to call the REST API.</param>
    /// <param name="tokenProvider">Authentication token provider used to perform authentication with the service API.</param>
    /// <param name="workspaceId">Identifier of the workspace on which the API operations should be performed.</param>
    /// <param name="options">Client options.</param>
    /// <param name="streamCreateOrUpdateRetryOptions">Retry options for the Stream create or update operations.</param>
    public IngressManagementClientForWorkspace(
        Uri baseUri,
        ITokenProvider tokenProvider,
        Guid workspaceId,
        PlatformClientOptions? options = default,
        RetryPolicyOptions? streamCreateOrUpdateRetryOptions = default)
    {
        (_service, ILoggerFactory loggerFactory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options, null);
        // Every operation sends this fixed WorkspaceId. One instance serves exactly one workspace.
        WorkspaceId = workspaceId;
        // The logger comes from the factory returned with the first service client. The factory
        // returned with the second client is discarded, so all logging from this class goes
        // through this one logger.
        _logger = loggerFactory.CreateLogger<IngressManagementClientForWorkspace>();

        // Starts from a new default PlatformClientOptions when none are given, so the second
        // client always gets a retry policy even without caller options. The `with` copy changes
        // only RetryPolicyOptions; every other setting matches the one passed to the first client.
        PlatformClientOptions optionsForStreamCreateOrUpdate = (options ?? new PlatformClientOptions()) with
        {
            RetryPolicyOptions = streamCreateOrUpdateRetryOptions ?? _defaultStreamCreateOrUpdateRetryPolicyOptions
        };
        (_serviceForStreamCreateOrUpdate, _) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(
            baseUri,
            tokenProvider,
            optionsForStreamCreateOrUpdate,
            null);
    }

    /// <summary>
    /// Builds the client from the parent client's base URI, token provider, options and stream
    /// retry options.
    /// </summary>
    internal IngressManagementClientForWorkspace(IngressManagementClient parentClient, Guid workspaceId)
        : this(
              parentClient.BaseUri,
              parentClient.TokenProvider,
              workspaceId,
              parentClient.Options,
              parentClient.StreamCreateOrUpdateRetryOptions)
    {
    }

    /// <summary>
    /// Protected constructor present only to allow creation of mock of the <see cref="IngressManagementClientForWorkspace"/>.
    /// </summary>
    protected IngressManagementClientForWorkspace(Guid workspaceId)
    {
        // Both service clients are set to null! so that mocks can be built without a URI or token
        // provider. Any call to a member that is not overridden will throw a
        // NullReferenceException.
        _service = null!;
        _serviceForStreamCreateOrUpdate = null!;
        // Uses a null logger so the BeginServiceRequest scopes still have a non-null logger when a
        // mock calls the base implementation.
        _logger = NullLoggerFactory.Instance.CreateLogger<IngressManagementClientForWorkspace>();
        WorkspaceId = workspaceId;
    }

    /// <summary>
    /// Identifier of the workspace on which the operations work.
    /// </summary>
    public Guid WorkspaceId { get; }

    #region Stream groups
    /// <summary>
    /// Retrieves details of the Stream group.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    public virtual async Task<Response<StreamGroupWithStreams>> GetStreamGroupAsync(string streamGroupName, CancellationToken cancellationToken = default)
    {
        // Opens a logging scope with the workspace, the group name and the operation name. The
        // scope is disposed when the method returns, so it also covers the awaited request.
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, streamGroupName, nameof(WorkspaceId), nameof(streamGroupName), nameof(GetStreamGroupAsync));
        return (Response<StreamGroupWithStreams>)await _service.GetStreamGroupAsync(WorkspaceId, streamGroupName, cancellationToken);
    }

    /// <summary>
    /// Retrieves list of all Stream groups.
    /// </summary>
    public virtual async Task<Response<IReadOnlyList<StreamGroupListItem>>> ListStreamGroupsAsync(CancellationToken cancellationToken = default)
    {
        // Needs only the workspace scope, because the list covers every group in the workspace.
        using var _ = _logger.BeginServiceRequest1(WorkspaceId, nameof(WorkspaceId), nameof(ListStreamGroupsAsync));
        return (Response<IReadOnlyList<StreamGroupListItem>>)await _service.ListStreamGroupsAsync(WorkspaceId, cancellationToken);
    }

    /// <summary>
    /// Retrieves credentials for a Stream group.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    public virtual async Task<Response<StreamGroupSecrets>> GetStreamGroupsSecretsAsync(string streamGroupName, CancellationToken cancellationToken = default)
    {
        // The scope records the group name and the operation name. The returned credentials are
        // not among the values passed to the scope.
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, streamGroupName, nameof(WorkspaceId), nameof(streamGroupName), nameof(GetStreamGroupsSecretsAsync));
        return (Response<StreamGroupSecrets>)await _service.GetStreamGroupsSecretsAsync(WorkspaceId, streamGroupName, cancellationToken);
    }

    /// <summary>
    /// Updates a Stream group's properties.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group to update.</param>
    /// <param name="command">Parameters of the update.</param>
    public virtual async Task<Response<StreamGroup>> CreateOrUpdateStreamGroupAsync(
        string streamGroupName,
        StreamGroupCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, streamGroupName, nameof(WorkspaceId), nameof(streamGroupName), nameof(CreateOrUpdateStreamGroupAsync));
        return (Response<StreamGroup>)await _service.CreateOrUpdateStreamGroupAsync(WorkspaceId, streamGroupName, command, cancellationToken);
    }

    /// <summary>
    /// Deletes a Stream group.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group to delete.</param>
    public virtual async Task<Response> DeleteStreamGroupAsync(string streamGroupName, CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, streamGroupName, nameof(WorkspaceId), nameof(streamGroupName), nameof(DeleteStreamGroupAsync));
        // Delete returns no body, so the raw API response is wrapped in a non-generic Response
        // instead of being cast like the other calls.
        return Response.FromApiResponse(await _service.DeleteStreamGroupAsync(WorkspaceId, streamGroupName, cancellationToken));
    }
    #endregion

    #region Workspaces
    /// <summary>
    /// Retrieves registration of the workspace.
    /// If the workspace is not registered currently this operation fails with Not found response status code.
    /// Registration is done using the <see cref="IngressManagementClient.SetupWorkspaceAsync(Guid, string?, WorkspaceFeatures?, CancellationToken)"/> (if user has permission to create workspace) or manually using the portal.
    /// </summary>
    public virtual async Task<Response<Protocols.Workspaces.Workspace>> GetWorkspaceRegistrationAsync(CancellationToken cancellationToken = default)
    {
        // Takes only the workspace in its scope. The summary above notes that an unregistered
        // workspace gives a Not found status.
        using var _ = _logger.BeginServiceRequest1(WorkspaceId, nameof(WorkspaceId), nameof(GetWorkspaceRegistrationAsync));
        return (Response<Protocols.Workspaces.Workspace>)await _service.GetWorkspaceRegistrationAsync(WorkspaceId, cancellationToken);
    }
    #endregion

    #region Egress Routes
    /// <summary>
    /// Retrieves details of the Egress Route.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    /// <param name="streamName">Name of the Stream.</param>
    /// <param name="egressRouteName">Name of the Egress Route.</param>
    public virtual async Task<Response<EgressRoute>> GetEgressRouteAsync(string streamGroupName, string streamName, string egressRouteName, CancellationToken cancellationToken = default)
    {
        // Egress routes are addressed by group, stream and route name, so all four identifiers go
        // into the logging scope.
        using var _ = _logger.BeginServiceRequest4(WorkspaceId, streamGroupName, streamName, egressRouteName, nameof(WorkspaceId), nameof(streamGroupName), nameof(streamName), nameof(egressRouteName), nameof(GetEgressRouteAsync));
        return (Response<EgressRoute>)await _service.GetEgressRouteAsync(WorkspaceId, streamGroupName, streamName, egressRouteName, cancellationToken);
    }

    /// <summary>
    /// Updates an Egress Route's properties.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    /// <param name="streamName">Name of the Stream.</param>
    /// <param name="egressRouteName">Name of the Egress Route to update.</param>
    /// <param name="command">Parameters of the update.</param>
    public virtual async Task<Response<EgressRoute>> CreateOrUpdateEgressRouteAsync(
        string streamGroupName,
        string streamName,
        string egressRouteName,
        EgressRouteCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest4(WorkspaceId, streamGroupName, streamName, egressRouteName, nameof(WorkspaceId), nameof(streamGroupName), nameof(streamName), nameof(egressRouteName), nameof(CreateOrUpdateEgressRouteAsync));
        return (Response<EgressRoute>)await _service.CreateOrUpdateEgressRouteAsync(WorkspaceId, streamGroupName, streamName, egressRouteName, command, cancellationToken);
    }

    /// <summary>
    /// Deletes an Egress Route.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    /// <param name="streamName">Name of the Stream.</param>
    /// <param name="egressRouteName">Name of the Egress Route to delete.</param>
    public virtual async Task<Response> DeleteEgressRouteAsync(string streamGroupName, string streamName, string egressRouteName, CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest4(WorkspaceId, streamGroupName, streamName, egressRouteName, nameof(WorkspaceId), nameof(streamGroupName), nameof(streamName), nameof(egressRouteName), nameof(DeleteEgressRouteAsync));
        // Like the other deletes, this wraps the bodiless API response through
        // Response.FromApiResponse.
        return Response.FromApiResponse(await _service.DeleteEgressRouteAsync(WorkspaceId, streamGroupName, streamName, egressRouteName, cancellationToken));
    }

    /// <summary>
    /// Retrieves all Egress Sinks.
    /// </summary>
    /// <param name="kind">Kind of Egress Sink to retrieve.</param>
    public virtual async Task<Response<IReadOnlyList<EgressSinkListItem>>> ListEgressSinksAsync(EgressSinkKind? kind = default, CancellationToken cancellationToken = default)
    {
        // kind may be null. It is passed unchanged both to the scope and to the service call.
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, kind, nameof(WorkspaceId), nameof(kind), nameof(ListEgressSinksAsync));
        return (Response<IReadOnlyList<EgressSinkListItem>>)await _service.ListEgressSinksAsync(WorkspaceId, kind, cancellationToken);
    }

    /// <summary>
    /// Retrieves details of the Egress Sink.
    /// </summary>
    /// <param name="egressSinkName">Name of the Egress Sink.</param>
    public virtual async Task<Response<EgressSink>> GetEgressSinkAsync(string egressSinkName, CancellationToken cancellationToken = default)
    {
        // Egress sinks are addressed only by workspace and sink name, with no group or stream, so
        // this uses the two-value scope.
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, egressSinkName, nameof(WorkspaceId), nameof(egressSinkName), nameof(GetEgressSinkAsync));
        return (Response<EgressSink>)await _service.GetEgressSinkAsync(WorkspaceId, egressSinkName, cancellationToken);
    }

    /// <summary>
    /// Retrieves credentials for an Egress Sink.
    /// </summary>
    /// <param name="egressSinkName">Name of the Egress Sink.</param>
    public virtual async Task<Response<EgressSinkSecrets>> GetEgressSinkSecretsAsync(string egressSinkName, CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, egressSinkName, nameof(WorkspaceId), nameof(egressSinkName), nameof(GetEgressSinkSecretsAsync));
        return (Response<EgressSinkSecrets>)await _service.GetEgressSinkSecretsAsync(WorkspaceId, egressSinkName, cancellationToken);
    }

    /// <summary>
    /// Updates an Egress Sink's properties.
    /// </summary>
    /// <param name="egressSinkName">Name of the Egress Sink to update.</param>
    /// <param name="command">Parameters of the update.</param>
    public virtual async Task<Response<EgressSink>> CreateOrUpdateEgressSinkAsync(
        string egressSinkName,
        EgressSinkCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, egressSinkName, nameof(WorkspaceId), nameof(egressSinkName), nameof(CreateOrUpdateEgressSinkAsync));
        return (Response<EgressSink>)await _service.CreateOrUpdateEgressSinkAsync(WorkspaceId, egressSinkName, command, cancellationToken);
    }

    /// <summary>
    /// Deletes an Egress Sink.
    /// </summary>
    /// <param name="egressSinkName">Name of the Egress Sink to delete.</param>
    public virtual async Task<Response> DeleteEgressSinkAsync(string egressSinkName, CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, egressSinkName, nameof(WorkspaceId), nameof(egressSinkName), nameof(DeleteEgressSinkAsync));
        return Response.FromApiResponse(await _service.DeleteEgressSinkAsync(WorkspaceId, egressSinkName, cancellationToken));
    }
    #endregion

    #region Streams
    /// <summary>
    /// Retrieves details of the Stream.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    /// <param name="streamName">Name of the Stream.</param>
    public virtual async Task<Response<StreamWithEgressRoutes>> GetStreamAsync(string streamGroupName, string streamName, CancellationToken cancellationToken = default)
    {
        // Streams are nested inside a group, so both names together with the workspace make up the
        // three-value scope.
        using var _ = _logger.BeginServiceRequest3(WorkspaceId, streamGroupName, streamName, nameof(WorkspaceId), nameof(streamGroupName), nameof(streamName), nameof(GetStreamAsync));
        return (Response<StreamWithEgressRoutes>)await _service.GetStreamAsync(WorkspaceId, streamGroupName, streamName, cancellationToken);
    }

    /// <summary>
    /// Retrieves credentials for a Stream.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    /// <param name="streamName">Name of the Stream.</param>
    public virtual async Task<Response<StreamSecrets>> GetStreamSecretsAsync(string streamGroupName, string streamName, CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest3(WorkspaceId, streamGroupName, streamName, nameof(WorkspaceId), nameof(streamGroupName), nameof(streamName), nameof(GetStreamSecretsAsync));
        return (Response<StreamSecrets>)await _service.GetStreamSecretsAsync(WorkspaceId, streamGroupName, streamName, cancellationToken);
    }

    /// <summary>
    /// Updates a Stream's properties.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    /// <param name="streamName">Name of the Stream.</param>
    /// <param name="command">Parameters of the update.</param>
    public virtual async Task<Response<PlatformStream>> CreateOrUpdateStreamAsync(
        string streamGroupName,
        string streamName,
        StreamCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest3(WorkspaceId, streamGroupName, streamName, nameof(WorkspaceId), nameof(streamGroupName), nameof(streamName), nameof(CreateOrUpdateStreamAsync));
        // This is the only call routed through _serviceForStreamCreateOrUpdate. Switching it to
        // _service would drop the stream-specific retry policy and fall back to the caller's
        // general options.
        return (Response<PlatformStream>)await _serviceForStreamCreateOrUpdate.CreateOrUpdateStreamAsync(WorkspaceId, streamGroupName, streamName, command, cancellationToken);
    }

    /// <summary>
    /// Deletes a Stream.
    /// </summary>
    /// <param name="streamGroupName">Name of the Stream group.</param>
    /// <param name="streamName">Name of the Stream.</param>
    public virtual async Task<Response> DeleteStreamAsync(string streamGroupName, string streamName, CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest3(WorkspaceId, streamGroupName, streamName, nameof(WorkspaceId), nameof(streamGroupName), nameof(streamName), nameof(DeleteStreamAsync));
        // Unlike create/update, stream deletion uses the general _service and its default retry
        // policy.
        return Response.FromApiResponse(await _service.DeleteStreamAsync(WorkspaceId, streamGroupName, streamName, cancellationToken));
    }
    #endregion

    #region Snapshot
    /// <summary>
    /// Retrieves current snapshot of all data flows configured in the workspace.
    /// </summary>
    public virtual async Task<Response<WorkspaceSnapshot>> GetDataFlowsSnapshotAsync(CancellationToken cancellationToken = default)
    {
        // The snapshot covers the whole workspace, so only the workspace identifier is logged.
        using var _ = _logger.BeginServiceRequest1(WorkspaceId, nameof(WorkspaceId), nameof(GetDataFlowsSnapshotAsync));
        return (Response<WorkspaceSnapshot>)await _service.GetDataFlowsSnapshotAsync(WorkspaceId, cancellationToken);
    }
    #endregion
}
