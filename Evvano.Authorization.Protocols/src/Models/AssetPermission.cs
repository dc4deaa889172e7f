/*
 * Names a permission on one asset; Permission drops the asset's id.
 */
namespace Evvano.Authorization.Protocols.Models;

public readonly record struct AssetPermission(
    Asset Asset,
    PermissionName PermissionName)
{
    public Permission Permission => new(Asset.Type, PermissionName);
}
