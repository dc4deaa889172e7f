/*
 * Wraps a non-null page token string that only this assembly can read back.
 */
namespace Zenbedex.DataPlatform.Sdk.Core;

public readonly record struct ContinuationToken
{
    public ContinuationToken(string value)
    {
        ArgumentNullException.ThrowIfNull(value);
        Value = value;
    }

    internal string Value { get; init; }
}
