/*
 * A typed link from a source asset id to a target asset id.
 */
namespace Evvano.Authorization.Protocols.Models;

public readonly record struct Link(
    LinkType Type,
    AssetId SourceAssetId,
    AssetId TargetAssetId);
