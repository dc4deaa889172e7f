/*
 * Identifies one asset by its type together with its id.
 */
namespace Evvano.Authorization.Protocols.Models;

public readonly record struct Asset(
    AssetType Type,
    AssetId Id);
