/*
 * Problem type identifiers as string constants, each a path under one shared base, with
 * partitioning problems one segment deeper under the nested class. Because they are const, their
 * values are inlined into calling code at compile time, so assemblies that reference them keep the
 * old strings until rebuilt after a change. The nested Properties class holds plain key names
 * rather than problem paths.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols;

public static class IngressManagementProblems
{
    /// <summary>
    /// The base must stay const because the interpolated constants below can only be built from
    /// constant strings. For example, DeviceNotFound becomes
    /// "/problems/ingressManagement/deviceNotFound".
    /// </summary>
    private const string _base = "/problems/ingressManagement";

    public const string DeviceNotFound = $"{_base}/deviceNotFound";

    public const string ConcurrencyError = $"{_base}/concurrencyError";

    public const string PreconditionFailed = $"{_base}/preconditionFailed";

    public const string StreamGroupNotFound = $"{_base}/streamGroupNotFound";

    public const string StreamGroupIsUsedAsDefaultForWorkspace = $"{_base}/streamGroupIsUsedAsDefaultForWorkspace";

    public const string StreamNotFound = $"{_base}/streamNotFound";

    public const string EgressRouteNotFound = $"{_base}/egressRouteNotFound";

    public const string InsufficentRoleToViewSecrets = $"{_base}/insufficentRoleToViewSecrets";

    public const string AzureOperationFailed = $"{_base}/azureOperationFailed";

    public const string EgressRoutesExistForSink = $"{_base}/egressRoutesExistForSink";
  
    public const string SingletonEgressSinkAlreadyExists = $"{_base}/singletonEgressSinkAlreadyExists";

    public const string StreamReferencedAsDefaultStream = $"{_base}/streamReferencedAsDefaultStream";

    public const string StreamGroupNotEmpty = $"{_base}/streamGroupNotEmpty";
    
    public const string StreamsExistForStreamGroup = $"{_base}/streamsExistForStreamGroup";

    public const string EgressSinkNotFound = $"{_base}/egressSinkNotFound";

    public const string WorkspaceAlreadyExists = $"{_base}/workspaceAlreadyExists";

    public const string WorkspaceNotFound = $"{_base}/workspaceNotFound";

    public const string WorkspaceDisabled = $"{_base}/workspaceDisabled";

    public const string InvalidWorkspaceId = $"{_base}/invalidWorkspaceId";

    /// <summary>
    /// A nested class can read the outer private _base. Its constants add a "/partitioning"
    /// segment; for example, PartitionNotFound becomes
    /// "/problems/ingressManagement/partitioning/partitionNotFound".
    /// </summary>
    public static class Partitioning
    {
        public const string PartitionGroupNotFound = $"{_base}/partitioning/partitionGroupNotFound";
        
        public const string ResourceGroupNotFound = $"{_base}/partitioning/resourceGroupNotFound";
        
        public const string NoConsumedResourceGroup = $"{_base}/partitioning/noConsumedResourceGroup";
        
        public const string SourcePartitionGroupMismatch = $"{_base}/partitioning/sourcePartitionGroupMismatch";
        
        public const string PartitionNotInPartitionGroup = $"{_base}/partitioning/partitionNotInPartitionGroup";
        
        public const string PartitioningUpdateInProgress = $"{_base}/partitioning/partitioningUpdateInProgress";
        
        public const string NotEnoughReadyPartitions = $"{_base}/partitioning/notEnoughReadyPartitions";
        
        public const string PartitionNotFound = $"{_base}/partitioning/partitionNotFound";

        public const string ConsumedResourceNotFound = $"{_base}/partitioning/consumedResourceNotFound";
              
        /// <summary>
        /// These are bare key names without the base prefix, unlike every other constant here.
        /// </summary>
        public static class Properties
        {
            public const string PartitionGroupId = "partitionGroupId";

            public const string ResourceGroupId = "resourceGroupId";

            public const string Partition = "partition";
        }
    }
}
