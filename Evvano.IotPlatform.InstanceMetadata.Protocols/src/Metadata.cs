/*
 * Carries an instance's hostname and identity providers; WithoutEntraId returns a copy without
 * EntraId and leaves the original untouched.
 */
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.InstanceMetadata.Protocols;

public record Metadata
{
    /// <summary>
    /// Called by with-expressions; the attribute counts both required members as set.
    /// </summary>
    [SetsRequiredMembers]
    protected Metadata(Metadata original)
    {
        InstanceHostname = original.InstanceHostname;
        IdentityProviders = original.IdentityProviders;
    }

    public required string InstanceHostname { get; init; }
    public required InstanceIdentityProviders IdentityProviders { get; init; }

    public Metadata WithoutEntraId()
    {
        return this with { IdentityProviders = IdentityProviders.WithoutEntraId() };
    }
}
