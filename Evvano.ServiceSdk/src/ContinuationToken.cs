/*
 * Wraps a header string as a token; the constructor rejects null, and Value stays internal.
 */
namespace Evvano.ServiceSdk;

public readonly record struct ContinuationToken
{
    public ContinuationToken(string? value)
    {
        if (value is null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        Value = value;
    }

    internal string Value { get; init; }
}
