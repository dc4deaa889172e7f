/*
 * Event Hub egress route settings, as a record with required values and a command record with
 * nullable ones; each still exposes the obsolete flag name.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;

public record AzureEventHubEgressRouteConfig
{
    public required bool DisablePayloadEmbedding { get; init; }

    public required PartitionKeyPatternConfig? PartitionKeyPattern { get; init; }

    [Obsolete("Use DisablePayloadEmbedding instead.")]
    public bool ForceExternalizedPayload => DisablePayloadEmbedding;
}

public record AzureEventHubEgressRouteConfigCommand
{
    /// <summary>
    /// When unset, this falls back to the obsolete flag. For example, only ForceExternalizedPayload
    /// = true reads true, and both unset reads null.
    /// </summary>
    public bool? DisablePayloadEmbedding { get => field ?? ForceExternalizedPayload; init; }

    public PartitionKeyPatternConfig? PartitionKeyPattern { get; init; }

    [Obsolete("Use DisablePayloadEmbedding instead.")]
    public bool? ForceExternalizedPayload { get; init; }
}
