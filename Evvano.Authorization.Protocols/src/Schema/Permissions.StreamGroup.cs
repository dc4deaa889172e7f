/*
 * Defines the permissions checked on a stream group, each built fresh per read. "stream_create" is
 * checked here, on the group that Links.StreamGroup.ContainsStream makes the stream's parent.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;


public static partial class Permissions
{
    public static class StreamGroup
    {
        public static Permission Read { get => new(AssetTypes.StreamGroup, new PermissionName("read")); }
        public static Permission Update { get => new(AssetTypes.StreamGroup, new PermissionName("update")); }
        public static Permission CreateStream { get => new(AssetTypes.StreamGroup, new PermissionName("stream_create")); }
        public static Permission Delete { get => new(AssetTypes.StreamGroup, new PermissionName("delete")); }
        /// <summary>
        /// Named like the stream-level permission, but tied to the stream group asset type.
        /// </summary>
        public static Permission ReadStreamStorageSecrets { get => new(AssetTypes.StreamGroup, new PermissionName("stream_storage_secrets_read")); }
        public static Permission AssignRole { get => new(AssetTypes.StreamGroup, new PermissionName("priv_role_assign")); }
    }
}
