/*
 * Wraps an HTTP service client so that every public call opens a logging scope holding its
 * identifying arguments, awaits the matching service operation and returns the result. The
 * operations cover device lookup, workspace snapshots, workspace registrations, partition resource
 * mappings, partition drain and mapping-applied notifications, partition info and file upload
 * credentials. Both snapshot methods go through one private helper that turns the optional filter
 * into separate flags plus an optional If-None-Match value. The conditional snapshot call turns a
 * 304 failure into a normal response with no value.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;
using Evvano.IotPlatform.IngressManagement.Protocols.Device;
using Evvano.IotPlatform.IngressManagement.Protocols.FileUpload;
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Evvano.ServiceSdk.ServiceClients;
using System.Net.Http.Headers;

namespace Evvano.IotPlatform.IngressManagement.Sdk;

/// <summary>
/// Every public member is virtual, and a protected parameterless constructor exists, so a derived
/// type can override calls without building a service client.
/// </summary>
public class IngressManagementClientInternal
{
    private readonly ILogger<IngressManagementClientInternal> _logger;
    /// <summary>
    /// This one client is shared by every operation; it is null only for instances made through the
    /// protected constructor.
    /// </summary>
    private readonly IHttpServiceClient _service;

    /// <summary>
    /// The factory returns the service client and a logger factory as a tuple, so this class's
    /// logger uses the same logging setup as the client.
    /// </summary>
    public IngressManagementClientInternal(Uri baseUri, ITokenProvider tokenProvider, PlatformClientOptions? options = null)
    {
        (_service, var loggerFactory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);
        _logger = loggerFactory.CreateLogger<IngressManagementClientInternal>();
    }

    /// <summary>
    /// Copies base URI, token provider and options from the parent client, which gives this
    /// instance its own service client built the same way.
    /// </summary>
    internal IngressManagementClientInternal(IngressManagementClient parentClient) : this(parentClient.BaseUri, parentClient.TokenProvider, parentClient.Options)
    {
    }

    /// <summary>
    /// Methods that are not overridden still dereference _service, so a derived type built here
    /// must override each call it uses. The no-op logger keeps BeginServiceRequest usable.
    /// </summary>
    protected IngressManagementClientInternal() 
    {
        _service = null!;
        _logger = NullLoggerFactory.Instance.CreateLogger<IngressManagementClientInternal>();
    }

    public virtual async Task<Response<DeviceInfo>> GetDeviceInfoAsync(Guid workspaceId, string deviceId, CancellationToken cancellationToken = default)
    {
        // The scope is disposed only after the awaited call finishes, so log entries written
        // during the request carry the workspace and device ids.
        using var scope = _logger.BeginServiceRequest(workspaceId, deviceId);
        var response = await _service.GetDeviceInfoAsync(workspaceId, deviceId, cancellationToken);
        return response;
    }

    public virtual async Task<Response<WorkspaceSnapshotInternal?>> GetWorkspaceSnapshotAsync(Guid workspaceId, SnapshotFilter? filter = null, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(workspaceId, filter);
        // Passes a null entity tag, so no conditional header is sent.
        var response = await GetWorkspaceSnapshotCoreAsync(workspaceId, null, filter, cancellationToken);
        return response;
    }

    public virtual async Task<Response<WorkspaceSnapshotInternal?>> GetWorkspaceSnapshotIfNewerAsync(Guid workspaceId, EntityTagHeaderValue ifNoneMatch, SnapshotFilter? filter = null, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(workspaceId, ifNoneMatch, filter);
        try
        {
            var response = await GetWorkspaceSnapshotCoreAsync(workspaceId, ifNoneMatch, filter, cancellationToken);
            return new (response.Value, response.StatusCode, response.ETag);
        }
        catch (PlatformRequestFailedException e) when(ifNoneMatch is not null && e.StatusCode == System.Net.HttpStatusCode.NotModified)
        {
            // For example, if the caller sends tag "v7" and gets 304, the result has a null value,
            // status 304 and the same "v7" tag, which can be reused on the next poll.
            return new(null, e.StatusCode, ifNoneMatch);
        }
    }

    /// <summary>
    /// When filter is null, every Include flag is passed as null rather than false. The entity tag
    /// is sent in header form through ToString, which keeps its quotes and any W/ prefix.
    /// </summary>
    private async Task<Response<WorkspaceSnapshotInternal?>> GetWorkspaceSnapshotCoreAsync(Guid workspaceId, EntityTagHeaderValue? ifNoneMatch, SnapshotFilter? filter, CancellationToken cancellationToken = default) =>
            await _service.GetWorkspaceSnapshotAsync(workspaceId, 
                                               filter?.IncludeStreamStorageSecrets, 
                                               filter?.IncludeAzureEventHubEgressSinks,
                                               filter?.IncludeAzureEventHubEgressSinksSecrets,
                                               filter?.IncludeAzureServiceBusEgressSinks,
                                               filter?.IncludeAzureServiceBusEgressSinksSecrets,
                                               filter?.IncludePostgreSqlEgressSinks,
                                               filter?.IncludePostgreSqlEgressSinksSecrets,
                                               filter?.IncludePostgreSqlEgressRouteConfigs,
                                               filter?.IncludeOtelEgressSinks,
                                               filter?.IncludeOtelEgressSinksSecrets,
                                               filter?.IncludeOtelEgressRouteConfigs,
                                               filter?.IncludeDeltaEgressSinks,
                                               filter?.IncludeDeltaEgressSinksSecrets,
                                               filter?.IncludeAllEgressSinks,
                                               filter?.IncludePlatformStreamEgressSinks,
                                               ifNoneMatch?.ToString(),
                                               cancellationToken);

    public virtual async Task<Response<IReadOnlyList<string>>> ListWorkspaceRegistrationsAsync(CancellationToken cancellationToken = default)
    {
        // No arguments exist here, so the scope carries no values.
        using var scope = _logger.BeginServiceRequest();
        var response = await _service.ListWorkspaceRegistrationsAsync(cancellationToken);
        return response;
    }

    public virtual async Task<Response<PublisherPartitionGroupResourceMapping?>> GetResourceMappingForPublisherAsync(string sourcePartitionGroupId, string resourceGroupId, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(sourcePartitionGroupId, resourceGroupId);
        var response = await _service.GetResourceMappingForPublisherAsync(sourcePartitionGroupId, resourceGroupId, cancellationToken);
        return response;
    }

    public virtual async Task<Response<ConsumerPartitionGroupResourceMapping?>> GetResourceMappingForConsumerAsync(string partitionGroupId, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(partitionGroupId);
        var response = await _service.GetResourceMappingForConsumerAsync(partitionGroupId, cancellationToken);
        return response;
    }

    public virtual async Task<Response> ResourceGroupMappingAppliedAsync(string sourcePartitionGroupId, string resourceGroupId, ResourceGroupMappingAppliedCommand command, CancellationToken cancellationToken = default)
    {
        // The locator is logged as text because the scope receives flat strings rather than the
        // whole command object.
        using var scope = _logger.BeginServiceRequest(sourcePartitionGroupId, resourceGroupId, ToString(command.PartitionLocator));
        var response = await _service.ResourceGroupMappingAppliedAsync(sourcePartitionGroupId, resourceGroupId, command, cancellationToken);
        // The service returns a response without a body, which FromApiResponse turns into an
        // untyped Response.
        return Response.FromApiResponse(response);
    }

    public virtual async Task<Response> PartitionDrainedAsync(string partitionGroupId, PartitionDrainedCommand command, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(partitionGroupId, ToString(command.Locator));
        var response = await _service.PartitionDrainedAsync(partitionGroupId, command, cancellationToken);
        return Response.FromApiResponse(response);
    }

    public virtual async Task<Response<PartitionInfo>> GetPartitionInfoAsync(string globalPartitionId, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest(globalPartitionId);
        var response = await _service.GetPartitionInfoAsync(globalPartitionId, cancellationToken);
        return response;
    }

    public virtual async Task<Response<List<FileUploadCredentials>>> GenerateFileUploadCredentials(Guid workspaceId, int? maxCount, CancellationToken cancellationToken = default)
    {
        // A null maxCount is passed through unchanged and also recorded in the scope.
        using var scope = _logger.BeginServiceRequest(workspaceId, maxCount);
        var response = await _service.GenerateFileUploadCredentials(workspaceId, maxCount, cancellationToken);
        return response;
    }

    /// <summary>
    /// Produces the text that command methods put in their logging scope. For example, namespace
    /// "ns1", hub "telemetry" and partition "3" give "ns1/telemetry/3".
    /// </summary>
    private static string ToString(PartitionLocator locator)
        => $"{locator.EventHubNamespace}/{locator.EventHub}/{locator.PartitionId}";
}
