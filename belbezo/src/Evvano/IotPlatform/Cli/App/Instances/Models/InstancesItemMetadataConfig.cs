/*
 * JSON form of an instance's address and Entra ID settings, converted to and from
 * InstanceMetadata. The AzureAd key is still accepted on read and maps onto EntraId, while only
 * EntraId is written.
 */
using System;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.Cli.App.Instances.Models;

internal class InstancesItemMetadataConfig
{
    public required Uri InstanceUri { get; init; }

    /// <summary>
    /// Reading AzureAd sets EntraId through the init accessor; JsonIgnore WhenWriting keeps it out
    /// of saved files, so a file read with this key is saved under EntraId.
    /// </summary>
    [Obsolete("Use EntraId instead of AzureAd")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWriting)]
    public EntraIdConfig? AzureAd
    {
        get => EntraId;
        init => EntraId = value;
    }

    public EntraIdConfig? EntraId { get; init; }

    public InstanceMetadata ToDomainModel()
    {
        return new InstanceMetadata()
        {
            InstanceUri = InstanceUri,
            EntraId = EntraId?.ToDomainModel()
        };
    }

    public static InstancesItemMetadataConfig FromDomainModel(InstanceMetadata metadata)
    {
        EntraIdConfig? identityProvider = null;
        if (metadata.EntraId is { } azureAd)
        {
            identityProvider = new EntraIdConfig()
            {
                CliClientId = azureAd.CliClientId,
                TenantId = azureAd.TenantId,
                ApiBaseIdUri = azureAd.BaseIdUri,
                PlatformAppObjectId = azureAd.PlatformAppObjectId,
            };
        }
        else
        {
            // Metadata without Entra ID settings cannot be stored; no config is produced for it.
            throw new InvalidOperationException("No identity provider available");
        }

        return new InstancesItemMetadataConfig()
        {
            InstanceUri = metadata.InstanceUri,
            EntraId = identityProvider,
        };
    }

    public class EntraIdConfig
    {
        public required string CliClientId { get; init; }
        public required string TenantId { get; init; }
        public required Uri ApiBaseIdUri { get; init; }
        public string? PlatformAppObjectId { get; init; }

        /// <summary>
        /// ApiBaseIdUri here maps to BaseIdUri in the domain model; the name differs only on the
        /// JSON side.
        /// </summary>
        public InstanceMetadata.EntraIdMetadata ToDomainModel()
        {
            return new InstanceMetadata.EntraIdMetadata()
            {
                CliClientId = CliClientId,
                TenantId = TenantId,
                BaseIdUri = ApiBaseIdUri,
                PlatformAppObjectId = PlatformAppObjectId,
            };
        }
    }
}
