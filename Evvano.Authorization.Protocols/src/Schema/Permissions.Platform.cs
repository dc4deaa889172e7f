/*
 * Defines the only platform permission, assigning roles, under the shared name "priv_role_assign"
 * paired with the platform asset type.
 */
using Evvano.Authorization.Protocols.Models;
using System.Runtime.CompilerServices;

namespace Evvano.Authorization.Protocols.Schema;
public static partial class Permissions
{
    public static class Platform
    {
        public static Permission AssignRole { get => new(AssetTypes.Platform, new PermissionName("priv_role_assign")); }
    }
}
