/*
 * Typed names for permissions, relations and roles, each tied to an asset type. ForAsset binds a
 * permission or role to one asset by joining its asset type with the given asset id.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Evvano.Authorization.Protocols.Models;

public readonly record struct Permission(AssetType AssetType, PermissionName PermissionName)
{
    public AssetPermission ForAsset(AssetId assetId) => new(new(this.AssetType, assetId), this.PermissionName);
}

/// <summary>
/// In the debugger, nq shows Value without quotes. The attribute marks the string as regex syntax
/// for editor tooling.
/// </summary>
[DebuggerDisplay("{" + nameof(Value) + ",nq}")]
public readonly record struct PermissionName(
    [StringSyntax(StringSyntaxAttribute.Regex)]
    string Value);

public record LinkType(
    AssetType SourceAssetType,
    RelationName ForwardRelation,
    AssetType TargetAssetType,
    RelationName? BackwardRelation);

[DebuggerDisplay("{" + nameof(Value) + ",nq}")]
public readonly record struct RelationName([StringSyntax(StringSyntaxAttribute.Regex)] string Value);

public readonly record struct Role(AssetType AssetType, RoleName Name)
{
    public AssetRole ForAsset(AssetId assetId) => new(new(this.AssetType, assetId), Name);
}

[DebuggerDisplay("{" + nameof(Value) + ",nq}")]
public readonly record struct RoleName([StringSyntax(StringSyntaxAttribute.Regex)] string Value);

public record RoleAssignment(
   AssetRole AssetRole,
   SubjectId SubjectId,
   bool IsHidden,
   bool Inheritable);
