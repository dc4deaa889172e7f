/*
 * Records whether stream concatenation is on and, if so, its mode and staleness limit. The Enabled
 * and Disabled factories build the two shapes that the nullability attributes on IsEnabled
 * describe.
 */
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation;

public record StreamConcatenation
{
    public static TimeSpan DefaultMaxStaleness = TimeSpan.FromMinutes(10);

    /// <summary>
    /// The compiler takes these attributes on trust, so a caller who sees IsEnabled true may read
    /// Mode and MaxStaleness without null checks. Enabled sets both values to keep that promise.
    /// </summary>
    [MemberNotNullWhen(true, nameof(Mode))]
    [MemberNotNullWhen(true, nameof(MaxStaleness))]
    public required bool IsEnabled { get; init; }

    public StreamConcatenationMode? Mode { get; init; }

    public TimeSpan? MaxStaleness { get; init; }

    public static StreamConcatenation Disabled() => new() { IsEnabled = false, Mode = null };
    public static StreamConcatenation Enabled(StreamConcatenationMode mode, TimeSpan maxStaleness) => new() { IsEnabled = true, Mode = mode, MaxStaleness = maxStaleness };
}
