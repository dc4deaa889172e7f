/*
 * Defines the permissions checked on a service account, each built fresh per read. Creating a
 * service account is checked on the workspace, which Links.Workspace.ContainsServiceAccount joins
 * it to.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Permissions
{
    public static class ServiceAccount
    {
        public static Permission Read { get => new(AssetTypes.ServiceAccount, new PermissionName("read")); }
        public static Permission Update { get => new(AssetTypes.ServiceAccount, new PermissionName("update")); }
        public static Permission Delete { get => new(AssetTypes.ServiceAccount, new PermissionName("delete")); }
        /// <summary>
        /// API key actions are checked on the owning service account, not on an asset type of their
        /// own.
        /// </summary>
        public static Permission CreateApiKey { get => new(AssetTypes.ServiceAccount, new PermissionName("api_key_create")); }
        public static Permission RevokeApiKey { get => new(AssetTypes.ServiceAccount, new PermissionName("api_key_revoke")); }
        public static Permission UpdateApiKey { get => new(AssetTypes.ServiceAccount, new PermissionName("api_key_update")); }
        public static Permission AssignRole { get => new(AssetTypes.ServiceAccount, new PermissionName("priv_role_assign")); }
    }
}
