/*
 * Wraps identity-provider settings; AzureAd is an alias for EntraId, and WithoutEntraId yields a
 * copy with EntraId cleared.
 */
namespace Evvano.IotPlatform.InstanceMetadata.Protocols;

public record InstanceIdentityProviders
{
    [Obsolete("AzureAd is deprecated, use EntraId instead.")]
    public InstanceEntraId AzureAd
    {
        get => EntraId;
        init => EntraId = value;
    }

    public InstanceEntraId? EntraId { get; init; }

    public InstanceIdentityProviders WithoutEntraId()
    {
        return this with { EntraId = null };
    }
}
