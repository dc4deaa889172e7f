/*
 * Defines the permissions checked on a stream, each built fresh per read. Egress route actions are
 * checked on the stream itself, while creating a stream is checked on its stream group.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Permissions
{
    public static class Stream
    {
        public static Permission Read { get => new(AssetTypes.Stream, new PermissionName("read")); }
        public static Permission Update { get => new(AssetTypes.Stream, new PermissionName("update")); }
        public static Permission CreateEgressRoute { get => new(AssetTypes.Stream, new PermissionName("egress_route_create")); }
        public static Permission UpdateEgressRoute { get => new(AssetTypes.Stream, new PermissionName("egress_route_update")); }
        public static Permission DeleteEgressRoute { get => new(AssetTypes.Stream, new PermissionName("egress_route_delete")); }
        public static Permission Delete { get => new(AssetTypes.Stream, new PermissionName("delete")); }
        /// <summary>
        /// Carries the "priv_" prefix, like role assignment, while the other stream names do not.
        /// </summary>
        public static Permission UpdateStreamPartitioning { get => new(AssetTypes.Stream, new PermissionName("priv_stream_partitioning_update")); }
        public static Permission AssignRole { get => new(AssetTypes.Stream, new PermissionName("priv_role_assign")); }
        /// <summary>
        /// Shares its name with the stream group's permission; only the asset type tells the two
        /// apart.
        /// </summary>
        public static Permission ReadStreamStorageSecrets { get => new(AssetTypes.Stream, new PermissionName("stream_storage_secrets_read")); }

    }
}
