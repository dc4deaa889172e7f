/*
 * Wraps an asset type string; equality compares the wrapped strings by value.
 */
namespace Evvano.Authorization.Protocols.Models;

public readonly record struct AssetType(
    string Value);
