using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Evvano.Authorization.Protocols.Models;

/// <summary>
/// Represents a collection of asset permissions where any one of the permissions grants access.
/// </summary>
public readonly struct AnyOfAssetPermissions : IEquatable<AnyOfAssetPermissions>
{
    /// <summary>
    /// Private so instances come only from Of, which always supplies at least one permission; a
    /// default struct is the one case with a default array.
    /// </summary>
    private AnyOfAssetPermissions(ImmutableArray<AssetPermission> permissions)
    {
        Permissions = permissions;
    }

    /// <summary>
    /// Gets the collection of permissions where any one grants access.
    /// </summary>
    public ImmutableArray<AssetPermission> Permissions { get; }

    /// <summary>
    /// Creates an <see cref="AnyOfAssetPermissions"/> from one or more permissions.
    /// </summary>
    /// <param name="permission">The first permission (required).</param>
    /// <param name="alternatives">Additional permissions.</param>
    /// <returns>An anyOf collection containing at least the first permission.</returns>
    public static AnyOfAssetPermissions Of(
        AssetPermission permission,
        params AssetPermission[] alternatives)
    {
        // Passing null explicitly for the params array would otherwise fail later with a less
        // clear error.
        ArgumentNullException.ThrowIfNull(alternatives);
        var permissions = new AssetPermission[1 + alternatives.Length];
        permissions[0] = permission;
        // The first permission stays at index 0, followed by alternatives in call order, e.g.
        // Of(a, b, c) gives [a, b, c].
        alternatives.CopyTo(permissions.AsSpan(1));
        // Wraps the new array without copying; this is sound only because the array is never
        // exposed or changed afterwards.
        return new AnyOfAssetPermissions(ImmutableCollectionsMarshal.AsImmutableArray(permissions));
    }

    /// <inheritdoc />
    public bool Equals(AnyOfAssetPermissions other)
    {
        // Two default instances are equal, and a default instance never equals an initialised one.
        if (Permissions.IsDefault)
        {
            return other.Permissions.IsDefault;
        }

        if (other.Permissions.IsDefault)
        {
            return false;
        }

        // Equality is order-sensitive: anyOf(a, b) differs from anyOf(b, a) even though both grant
        // the same access.
        return Permissions.Length == other.Permissions.Length
            && Permissions.SequenceEqual(other.Permissions);
    }

    /// <inheritdoc />
    public override bool Equals([NotNullWhen(true)] object? obj) =>
        obj is AnyOfAssetPermissions other && Equals(other);

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Matches Equals, where all default instances compare equal, so they share one hash.
        if (Permissions.IsDefault)
        {
            return 0;
        }

        var hash = new HashCode();
        foreach (var permission in Permissions)
        {
            // Hashing in sequence order keeps the hash consistent with order-sensitive equality.
            hash.Add(permission);
        }

        return hash.ToHashCode();
    }

    /// <summary>
    /// Equality operator.
    /// </summary>
    public static bool operator ==(AnyOfAssetPermissions left, AnyOfAssetPermissions right) => left.Equals(right);

    /// <summary>
    /// Inequality operator.
    /// </summary>
    public static bool operator !=(AnyOfAssetPermissions left, AnyOfAssetPermissions right) => !left.Equals(right);

    /// <inheritdoc />
    public override string ToString()
    {
        // Default and empty both print as anyOf(), although Equals tells them apart.
        if (Permissions.IsDefaultOrEmpty)
        {
            return "anyOf()";
        }

        var permissionStrings = Permissions
            .Select(p => $"{p.Asset.Type.Value}:{p.Asset.Id.Value}#{p.PermissionName.Value}");
        return $"anyOf({string.Join(" or ", permissionStrings)})";
    }
}
