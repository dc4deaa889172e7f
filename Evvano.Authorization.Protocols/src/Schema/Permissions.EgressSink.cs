/*
 * Defines the permissions checked on an egress sink, each built fresh on every read from the asset
 * type and a snake_case name.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Permissions
{
    public static class EgressSink
    {
        public static Permission Read { get => new(AssetTypes.EgressSink, new PermissionName("read")); }
        public static Permission Update { get => new(AssetTypes.EgressSink, new PermissionName("update")); }
        /// <summary>
        /// Kept apart from "read", so reading a sink's secrets is a separate permission from
        /// reading the sink.
        /// </summary>
        public static Permission ReadSecrets { get => new(AssetTypes.EgressSink, new PermissionName("secrets_read")); }
        public static Permission Delete { get => new(AssetTypes.EgressSink, new PermissionName("delete")); }
        public static Permission AssignRole { get => new(AssetTypes.EgressSink, new PermissionName("priv_role_assign")); }
    }
}
