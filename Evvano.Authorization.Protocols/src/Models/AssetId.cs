/*
 * Wraps an asset's string id; two ids match when their strings match.
 */
namespace Evvano.Authorization.Protocols.Models;

public readonly record struct AssetId(
    string Value);
