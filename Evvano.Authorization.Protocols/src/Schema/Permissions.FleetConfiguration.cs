/*
 * Defines the read, update, delete and role-assignment permissions on a fleet configuration, each
 * built fresh per read. Creating and validating a fleet configuration are checked on the workspace
 * instead.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class Permissions
{
    public static class FleetConfiguration
    {
        public static Permission Read { get => new(AssetTypes.FleetConfiguration, new PermissionName("read")); }
        public static Permission Update { get => new(AssetTypes.FleetConfiguration, new PermissionName("update")); }
        public static Permission Delete { get => new(AssetTypes.FleetConfiguration, new PermissionName("delete")); }
        public static Permission AssignRole { get => new(AssetTypes.FleetConfiguration, new PermissionName("priv_role_assign")); }
    }
}
