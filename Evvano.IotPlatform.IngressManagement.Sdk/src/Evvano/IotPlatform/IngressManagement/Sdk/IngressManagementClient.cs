/*
 * Wraps an ingress management HTTP service for workspace-scoped stream groups, streams, egress
 * routes, egress sinks, workspace registration and data-flow snapshots. The constructor builds two
 * HTTP service clients on the same base URI and token provider. One uses the caller's options and
 * serves every method except stream create-or-update. The other serves only that call and differs
 * only in its retry policy. Each method opens a logging scope holding its identifying arguments,
 * awaits the matching call, and returns the result; delete methods convert the raw API response
 * with Response.FromApiResponse.
 */
using Microsoft.Extensions.Logging;
using Refit;
using Evvano.IotPlatform.IngressManagement.Protocols;
using Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.IngressManagement.Protocols.Workspaces;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Evvano.ServiceSdk.ServiceClients;

namespace Evvano.IotPlatform.IngressManagement.Sdk;

/// <summary>
/// Every operation is virtual, so a subclass can replace any of them; with the protected
/// constructor it can be created without service clients.
/// </summary>
public class IngressManagementClient
{
    /// <summary>
    /// Holds the base URI exactly as passed, already checked for null by the public constructor.
    /// </summary>
    internal Uri BaseUri { get; }

    internal ITokenProvider TokenProvider { get; }

    /// <summary>
    /// Holds the caller's options, which may be null; the service clients are built from these, not
    /// from a copy.
    /// </summary>
    internal PlatformClientOptions? Options { get; }

    /// <summary>
    /// Holds the caller's value, which may be null even though the stream create-or-update client
    /// then runs with the class default policy.
    /// </summary>
    internal RetryPolicyOptions? StreamCreateOrUpdateRetryOptions { get; }

    /// <summary>
    /// The logger category is IngressManagementClientForWorkspace, not this class; it comes from
    /// the factory returned with the main service client.
    /// </summary>
    private readonly Microsoft.Extensions.Logging.ILogger<IngressManagementClientForWorkspace> _logger;

    /// <summary>
    /// Serves every request except CreateOrUpdateStreamAsync.
    /// </summary>
    private readonly IHttpServiceClient _service;
    /// <summary>
    /// Serves only CreateOrUpdateStreamAsync, so its longer retry budget does not affect other
    /// operations.
    /// </summary>
    private readonly IHttpServiceClient _serviceForStreamCreateOrUpdate;

    /// <summary>
    /// Starts from RetryPolicyOptions.Default and changes only two timeouts: 2 minutes for the
    /// whole call including retries, and 32 seconds for each attempt.
    /// </summary>
    private static readonly RetryPolicyOptions _defaultStreamCreateOrUpdateRetryPolicyOptions = RetryPolicyOptions.Default with
    {
        TotalTimeout = TimeSpan.FromMinutes(2),
        SingleRetryTimeout = TimeSpan.FromSeconds(32)
    };

    public IngressManagementClient(
        Uri baseUri,
        ITokenProvider tokenProvider,
        PlatformClientOptions? options = null,
        RetryPolicyOptions? streamCreateOrUpdateRetryOptions = null)
    {
        // Both checks run before any service client is built, so a null base URI or token provider
        // fails at construction rather than on the first request.
        BaseUri = baseUri ?? throw new ArgumentNullException(nameof(baseUri));
        TokenProvider = tokenProvider ?? throw new ArgumentNullException(nameof(tokenProvider));
        Options = options;
        // Stored without defaulting; the default policy is applied only when the second client is
        // built.
        StreamCreateOrUpdateRetryOptions = streamCreateOrUpdateRetryOptions;

        (_service, var factory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);
        // Only the first factory is kept for logging; the factory from the second
        // CreateServiceClient call is discarded.
        _logger = factory.CreateLogger<IngressManagementClientForWorkspace>();

        // If options is null, a fresh PlatformClientOptions is used; `with` copies it and replaces
        // only RetryPolicyOptions, so both clients share every other setting. For example, with no
        // stream retry options passed, stream create-or-update runs under the 2-minute/32-second
        // default, and every other call keeps the caller's policy.
        var optionsForStreamCreateOrUpdate = (options ?? new()) with { RetryPolicyOptions = streamCreateOrUpdateRetryOptions ?? _defaultStreamCreateOrUpdateRetryPolicyOptions };
        (_serviceForStreamCreateOrUpdate, _) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, optionsForStreamCreateOrUpdate);
    }

    /// <summary>
    /// Leaves the logger, both service clients, BaseUri, TokenProvider and Options null, so it
    /// builds no service connection; a subclass made through it must override any operation it
    /// calls.
    /// </summary>
    protected IngressManagementClient()
    {
        _logger = null!;
        _service = null!;
        _serviceForStreamCreateOrUpdate = null!;
        BaseUri = null!;
        TokenProvider = null!;
        Options = null!;
    }

    /// <summary>
    /// Each call returns a new instance bound to this client and the given workspace id; nothing is
    /// cached.
    /// </summary>
    public virtual IngressManagementClientForWorkspace GetWorkspaceClient(Guid workspaceId)
        => new(this, workspaceId);

    public virtual async Task<Response<StreamGroupWithStreams>> GetStreamGroupAsync(
        Guid workspaceId,
        string streamGroupName,
        CancellationToken cancellationToken = default)
    {
        // The scope is disposed when the method returns, after the awaited request, so log entries
        // written during the request carry the workspace id and stream group name.
        using var _ = _logger.BeginServiceRequest2(workspaceId, streamGroupName);

        var response = await _service.GetStreamGroupAsync(workspaceId, streamGroupName, cancellationToken);

        return response;
    }

    public virtual async Task<Response<IReadOnlyList<StreamGroupListItem>>> ListStreamGroupsAsync(
        Guid workspaceId,
        CancellationToken cancellationToken = default)
    {
        // Listing is scoped only by workspace, so the scope carries just the workspace id.
        using var _ = _logger.BeginServiceRequest1(workspaceId);

        var response = await _service.ListStreamGroupsAsync(workspaceId, cancellationToken);

        return response;
    }

    /// <summary>
    /// Uses the same scope shape as GetStreamGroupAsync; only the service call differs.
    /// </summary>
    public virtual async Task<Response<StreamGroupSecrets>> GetStreamGroupsSecretsAsync(
        Guid workspaceId,
        string streamGroupName,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(workspaceId, streamGroupName);

        var response = await _service.GetStreamGroupsSecretsAsync(workspaceId, streamGroupName, cancellationToken);

        return response;
    }

    public virtual async Task<Response<StreamGroup>> CreateOrUpdateStreamGroupAsync(
        Guid workspaceId,
        string streamGroupName,
        StreamGroupCommand command,
        CancellationToken cancellationToken = default)
    {
        // The command is not added to the logging scope; only the workspace id and group name are.
        using var _ = _logger.BeginServiceRequest2(workspaceId, streamGroupName);

        var response = await _service.CreateOrUpdateStreamGroupAsync(workspaceId, streamGroupName, command, cancellationToken);

        return response;
    }

    /// <summary>
    /// Returns an untyped Response because a delete has no body to return.
    /// </summary>
    public virtual async Task<Response> DeleteStreamGroupAsync(
        Guid workspaceId,
        string streamGroupName,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(workspaceId, streamGroupName);

        var response = await _service.DeleteStreamGroupAsync(workspaceId, streamGroupName, cancellationToken);

        // The raw API response is converted here, unlike the typed methods, which return the
        // service result directly.
        return Response.FromApiResponse(response);
    }

    /// <summary>
    /// Scoped only by workspace id, the same as ListStreamGroupsAsync.
    /// </summary>
    public virtual async Task<Response<Workspace>> GetWorkspaceRegistrationAsync(
        Guid workspaceId,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest1(workspaceId);

        var response = await _service.GetWorkspaceRegistrationAsync(workspaceId, cancellationToken);

        return response;
    }

    public virtual async Task<Response<EgressRoute>> GetEgressRouteAsync(
        Guid workspaceId,
        string streamGroupName,
        string streamName,
        string egressRouteName,
        CancellationToken cancellationToken = default)
    {
        // An egress route is addressed by four keys, and all four go into the logging scope.
        using var _ = _logger.BeginServiceRequest4(workspaceId, streamGroupName, streamName, egressRouteName);

        var response = await _service.GetEgressRouteAsync(workspaceId, streamGroupName, streamName, egressRouteName, cancellationToken);

        return response;
    }

    public virtual async Task<Response<EgressRoute>> CreateOrUpdateEgressRouteAsync(
        Guid workspaceId,
        string streamGroupName,
        string streamName,
        string egressRouteName,
        EgressRouteCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest4(workspaceId, streamGroupName, streamName, egressRouteName);

        // Uses the main client, so route writes keep the caller's retry policy.
        var response = await _service.CreateOrUpdateEgressRouteAsync(workspaceId, streamGroupName, streamName, egressRouteName, command, cancellationToken);

        return response;
    }

    public virtual async Task<Response> DeleteEgressRouteAsync(
        Guid workspaceId,
        string streamGroupName,
        string streamName,
        string egressRouteName,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest4(workspaceId, streamGroupName, streamName, egressRouteName);

        // Converted with FromApiResponse, the same as the other deletes.
        var response = await _service.DeleteEgressRouteAsync(workspaceId, streamGroupName, streamName, egressRouteName, cancellationToken);

        return Response.FromApiResponse(response);
    }

    /// <summary>
    /// kind is optional; null is passed unchanged to both the logging scope and the service call.
    /// </summary>
    public virtual async Task<Response<IReadOnlyList<EgressSinkListItem>>> ListEgressSinksAsync(
        Guid workspaceId,
        EgressSinkKind? kind = null,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(workspaceId, kind);

        var response = await _service.ListEgressSinksAsync(workspaceId, kind, cancellationToken);

        return response;
    }

    public virtual async Task<Response<EgressSink>> GetEgressSinkAsync(
        Guid workspaceId,
        string egressSinkName,
        CancellationToken cancellationToken = default)
    {
        // Sinks are addressed by workspace and sink name only, with no stream group or stream.
        using var _ = _logger.BeginServiceRequest2(workspaceId, egressSinkName);

        var response = await _service.GetEgressSinkAsync(workspaceId, egressSinkName, cancellationToken);

        return response;
    }

    public virtual async Task<Response<EgressSinkSecrets>> GetEgressSinkSecretsAsync(
        Guid workspaceId,
        string egressSinkName,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(workspaceId, egressSinkName);

        var response = await _service.GetEgressSinkSecretsAsync(workspaceId, egressSinkName, cancellationToken);

        return response;
    }

    /// <summary>
    /// Uses the main client; only stream create-or-update gets the separate retry policy.
    /// </summary>
    public virtual async Task<Response<EgressSink>> CreateOrUpdateEgressSinkAsync(
        Guid workspaceId,
        string egressSinkName,
        EgressSinkCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(workspaceId, egressSinkName);

        var response = await _service.CreateOrUpdateEgressSinkAsync(workspaceId, egressSinkName, command, cancellationToken);

        return response;
    }

    public virtual async Task<Response> DeleteEgressSinkAsync(
        Guid workspaceId,
        string egressSinkName,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(workspaceId, egressSinkName);

        // Converted with FromApiResponse, the same as the other deletes.
        var response = await _service.DeleteEgressSinkAsync(workspaceId, egressSinkName, cancellationToken);

        return Response.FromApiResponse(response);
    }

    public virtual async Task<Response<StreamWithEgressRoutes>> GetStreamAsync(
        Guid workspaceId,
        string streamGroupName,
        string streamName,
        CancellationToken cancellationToken = default)
    {
        // The three-part key (workspace, group, stream) is shared by the stream get, write,
        // secrets and delete methods.
        using var _ = _logger.BeginServiceRequest3(workspaceId, streamGroupName, streamName);

        var response = await _service.GetStreamAsync(workspaceId, streamGroupName, streamName, cancellationToken);

        return response;
    }

    public virtual async Task<Response<PlatformStream>> CreateOrUpdateStreamAsync(
        Guid workspaceId,
        string streamGroupName,
        string streamName,
        StreamCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest3(workspaceId, streamGroupName, streamName);

        // This is the only call sent through the client with the longer stream retry policy;
        // sending it through _service would apply the caller's normal retry limits.
        var response = await _serviceForStreamCreateOrUpdate.CreateOrUpdateStreamAsync(workspaceId, streamGroupName, streamName, command, cancellationToken);

        return response;
    }

    public virtual async Task<Response<StreamSecrets>> GetStreamSecretsAsync(
        Guid workspaceId,
        string streamGroupName,
        string streamName,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest3(workspaceId, streamGroupName, streamName);

        // Reads stream secrets through the main client with the default retry settings.
        var response = await _service.GetStreamSecretsAsync(workspaceId, streamGroupName, streamName, cancellationToken);

        return response;
    }

    public virtual async Task<Response> DeleteStreamAsync(
        Guid workspaceId,
        string streamGroupName,
        string streamName,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest3(workspaceId, streamGroupName, streamName);

        // The stream is named by its group and stream name; FromApiResponse below turns the raw
        // result into an untyped Response.
        var response = await _service.DeleteStreamAsync(workspaceId, streamGroupName, streamName, cancellationToken);

        return Response.FromApiResponse(response);
    }

    /// <summary>
    /// Takes only a workspace id and returns the workspace-wide snapshot from the service in one
    /// call.
    /// </summary>
    public virtual async Task<Response<WorkspaceSnapshot>> GetDataFlowsSnapshotAsync(
        Guid workspaceId,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest1(workspaceId);

        // Sent through the main client, so it uses the caller's retry policy.
        var response = await _service.GetDataFlowsSnapshotAsync(workspaceId, cancellationToken);

        return response;
    }
}
