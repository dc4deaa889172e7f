/*
 * Declares the HTTP contract for the ingress management service as a Refit interface, from which
 * Refit builds the client at runtime. The attribute on each method gives the verb and route.
 * Placeholders in the route are filled from the method parameters with the same name, and [Body]
 * parameters are serialized as the request body. Results come wrapped in ApiResponse or
 * IApiResponse, so a non-success status code comes back as a value to check rather than as a
 * thrown ApiException. Every call takes a CancellationToken, which Refit passes on to the
 * underlying HTTP request.
 */
using Refit;
using Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;
using Evvano.IotPlatform.IngressManagement.Protocols.Device;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.FileUpload;
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.Workspaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Evvano.IotPlatform.IngressManagement.Sdk;

/// <summary>
/// Extends IDisposable so that whoever creates the client can release it through this interface
/// when done with it.
/// </summary>
internal interface IHttpServiceClient : IDisposable
{
    #region Stream-Group

    /// <summary>
    /// The stream group name is placed in the path. Refit URL-encodes it, so a slash in the name is
    /// escaped instead of adding a path segment.
    /// </summary>
    [Get("/workspaces/{workspaceId}/stream-groups/{streamGroupName}")]
    Task<ApiResponse<StreamGroupWithStreams>> GetStreamGroupAsync(Guid workspaceId, string streamGroupName, CancellationToken cancellationToken);

    [Get("/workspaces/{workspaceId}/stream-groups")]
    Task<ApiResponse<IReadOnlyList<StreamGroupListItem>>> ListStreamGroupsAsync(Guid workspaceId, CancellationToken cancellationToken);

    /// <summary>
    /// Secrets use their own "/secrets" sub-route apart from the plain GET, so the normal read of a
    /// stream group does not return them.
    /// </summary>
    [Get("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/secrets")]
    Task<ApiResponse<StreamGroupSecrets>> GetStreamGroupsSecretsAsync(Guid workspaceId, string streamGroupName, CancellationToken cancellationToken);

    /// <summary>
    /// A single PATCH to the resource path covers both creating and updating. The command body
    /// carries the desired state, and the server's result is returned as a StreamGroup.
    /// </summary>
    [Patch("/workspaces/{workspaceId}/stream-groups/{streamGroupName}")]
    Task<ApiResponse<StreamGroup>> CreateOrUpdateStreamGroupAsync(Guid workspaceId, string streamGroupName, [Body] StreamGroupCommand command, CancellationToken cancellationToken);

    /// <summary>
    /// Deletes return the non-generic IApiResponse because no body is read. Callers judge the
    /// outcome by status code alone.
    /// </summary>
    [Delete("/workspaces/{workspaceId}/stream-groups/{streamGroupName}")]
    Task<IApiResponse> DeleteStreamGroupAsync(Guid workspaceId, string streamGroupName, CancellationToken cancellationToken);
    #endregion

    #region Assets

    /// <summary>
    /// Each nullable flag becomes a query parameter. Refit leaves out a query parameter whose value
    /// is null, so the server default applies to any flag not set. A non-null ifNoneMatch is sent
    /// as an If-None-Match header. Under HTTP conditional request rules, the server may then answer
    /// 304 Not Modified when its snapshot's ETag matches, and that status comes back as a
    /// non-success ApiResponse.
    /// </summary>
    [Get("/workspaces/{workspaceId}/ingress-asset-snapshots/latest")]
    Task<ApiResponse<WorkspaceSnapshotInternal>> GetWorkspaceSnapshotAsync(
        Guid workspaceId,
        [Query] bool? includeStreamStorageSecrets,
        [Query] bool? includeAzureEventHubEgressSinks,
        [Query] bool? includeAzureEventHubEgressSinksSecrets,
        [Query] bool? includeAzureServiceBusEgressSinks,
        [Query] bool? includeAzureServiceBusEgressSinksSecrets,
        [Query] bool? includePostgreSqlEgressSinks,
        [Query] bool? includePostgreSqlEgressSinksSecrets,
        [Query] bool? includePostgreSqlEgressRouteConfigs,
        [Query] bool? includeOtelEgressSinks,
        [Query] bool? includeOtelEgressSinksSecrets,
        [Query] bool? includeOtelEgressRouteConfigs,
        [Query] bool? includeDeltaEgressSinks,
        [Query] bool? includeDeltaEgressSinksSecrets,
        [Query] bool? includeAllEgressSinks,
        [Query] bool? includePlatformStreamEgressSinks,
        [Header("If-None-Match")] string? ifNoneMatch,
        CancellationToken cancellationToken
    );

    /// <summary>
    /// Unlike the asset snapshot call, this takes no options or ETag and always asks for the latest
    /// data-flow snapshot.
    /// </summary>
    [Get("/workspaces/{workspaceId}/data-flows-snapshots/latest")]
    Task<ApiResponse<WorkspaceSnapshot>> GetDataFlowsSnapshotAsync(Guid workspaceId, CancellationToken cancellationToken);


    #endregion

    #region EgressRoute

    [Get("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/streams/{streamName}/egress-routes/{egressRouteName}")]
    Task<ApiResponse<EgressRoute>> GetEgressRouteAsync(Guid workspaceId, string streamGroupName, string streamName, string egressRouteName, CancellationToken cancellationToken);

    [Patch("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/streams/{streamName}/egress-routes/{egressRouteName}")]
    Task<ApiResponse<EgressRoute>> CreateOrUpdateEgressRouteAsync(Guid workspaceId, string streamGroupName, string streamName, string egressRouteName, [Body] EgressRouteCommand command, CancellationToken cancellationToken);

    [Delete("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/streams/{streamName}/egress-routes/{egressRouteName}")]
    Task<IApiResponse> DeleteEgressRouteAsync(Guid workspaceId, string streamGroupName, string streamName, string egressRouteName, CancellationToken cancellationToken);
    #endregion

    #region EgressSink

    /// <summary>
    /// A null kind leaves out the query parameter, so the list is not filtered by sink kind.
    /// </summary>
    [Get("/workspaces/{workspaceId}/egress-sinks")]
    Task<ApiResponse<IReadOnlyList<EgressSinkListItem>>> ListEgressSinksAsync(Guid workspaceId, [Query] EgressSinkKind? kind, CancellationToken cancellationToken);

    [Get("/workspaces/{workspaceId}/egress-sinks/{egressSinkName}")]
    Task<ApiResponse<EgressSink>> GetEgressSinkAsync(Guid workspaceId, string egressSinkName, CancellationToken cancellationToken);

    [Get("/workspaces/{workspaceId}/egress-sinks/{egressSinkName}/secrets")]
    Task<ApiResponse<EgressSinkSecrets>> GetEgressSinkSecretsAsync(Guid workspaceId, string egressSinkName, CancellationToken cancellationToken);

    [Patch("/workspaces/{workspaceId}/egress-sinks/{egressSinkName}")]
    Task<ApiResponse<EgressSink>> CreateOrUpdateEgressSinkAsync(Guid workspaceId, string egressSinkName, [Body] EgressSinkCommand command, CancellationToken cancellationToken);

    [Delete("/workspaces/{workspaceId}/egress-sinks/{egressSinkName}")]
    Task<IApiResponse> DeleteEgressSinkAsync(Guid workspaceId, string egressSinkName, CancellationToken cancellationToken);
    #endregion

    #region Stream

    [Get("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/streams/{streamName}")]
    Task<ApiResponse<StreamWithEgressRoutes>> GetStreamAsync(Guid workspaceId, string streamGroupName, string streamName, CancellationToken cancellationToken);

    [Patch("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/streams/{streamName}")]
    Task<ApiResponse<PlatformStream>> CreateOrUpdateStreamAsync(Guid workspaceId, string streamGroupName, string streamName, [Body] StreamCommand command, CancellationToken cancellationToken);

    [Delete("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/streams/{streamName}")]
    Task<IApiResponse> DeleteStreamAsync(Guid workspaceId, string streamGroupName, string streamName, CancellationToken cancellationToken);

    [Get("/workspaces/{workspaceId}/stream-groups/{streamGroupName}/streams/{streamName}/secrets")]
    Task<ApiResponse<StreamSecrets>> GetStreamSecretsAsync(Guid workspaceId, string streamGroupName, string streamName, CancellationToken cancellationToken);

    #endregion

    #region Workspace

    /// <summary>
    /// These two routes sit under "/api/v2" while the other workspace-scoped routes here start at
    /// "/workspaces". Base-address changes must keep both prefixes reachable.
    /// </summary>
    [Get("/api/v2/workspaces/{workspaceId}")]
    Task<ApiResponse<Workspace>> GetWorkspaceRegistrationAsync(Guid workspaceId, CancellationToken cancellationToken);

    [Get("/api/v2/workspaces")]
    Task<ApiResponse<IReadOnlyList<string>>> ListWorkspaceRegistrationsAsync(CancellationToken cancellationToken);
    #endregion

    #region Device

    [Get("/workspaces/{workspaceId}/devices/{deviceId}/site")]
    Task<ApiResponse<DeviceInfo>> GetDeviceInfoAsync(Guid workspaceId, string deviceId, CancellationToken cancellationToken);
    #endregion

    #region Ingress Partition Management

    /// <summary>
    /// The publisher side is looked up by both the source partition group and the resource group,
    /// while the consumer side is looked up only by partition group. The response type is nullable,
    /// so a successful call may still carry no mapping.
    /// </summary>
    [Get("/system/partitioning/from/{sourcePartitionGroupId}/for/{resourceGroupId}")]
    Task<ApiResponse<PublisherPartitionGroupResourceMapping?>> GetResourceMappingForPublisherAsync(string sourcePartitionGroupId, string resourceGroupId, CancellationToken cancellationToken);


    [Get("/system/partitioning/to/{partitionGroupId}")]
    Task<ApiResponse<ConsumerPartitionGroupResourceMapping?>> GetResourceMappingForConsumerAsync(string partitionGroupId, CancellationToken cancellationToken);


    /// <summary>
    /// These PUT calls send acknowledgements to the service. The "applied" call confirms a resource
    /// group mapping on the publisher "from" route. The "drained" call on the "to" route reports a
    /// partition drained.
    /// </summary>
    [Put("/system/partitioning/from/{partitionGroupId}/for/{resourceGroupId}/applied")]
    Task<IApiResponse> ResourceGroupMappingAppliedAsync(string partitionGroupId, string resourceGroupId, [Body] ResourceGroupMappingAppliedCommand apiCommand, CancellationToken cancellationToken);


    [Put("/system/partitioning/to/{partitionGroupId}/drained")]
    Task<IApiResponse> PartitionDrainedAsync(string partitionGroupId, [Body] PartitionDrainedCommand apiCommand, CancellationToken cancellationToken);


    #endregion

    #region Ingress Partition Management

    /// <summary>
    /// The "**" prefix makes this a Refit round-tripping parameter: slashes in globalPartitionId
    /// are kept as path separators instead of being encoded. This lets an id that contains "/"
    /// reach the admin route unchanged.
    /// </summary>
    [Get("/admin/ingress-partitioning/partitions/{**globalPartitionId}")]
    Task<ApiResponse<PartitionInfo?>> GetPartitionInfoAsync(string globalPartitionId, CancellationToken cancellationToken);
    #endregion

    #region File Upload

    /// <summary>
    /// Uses POST because credentials are generated on each call. A null maxCount is left out of the
    /// query string, so the server chooses how many credential sets go into the returned list.
    /// </summary>
    [Post("/workspaces/{workspaceId}/ingress/file-upload")]
    Task<ApiResponse<List<FileUploadCredentials>>> GenerateFileUploadCredentials(Guid workspaceId, [Query] int? maxCount, CancellationToken cancellationToken);

    #endregion
}
