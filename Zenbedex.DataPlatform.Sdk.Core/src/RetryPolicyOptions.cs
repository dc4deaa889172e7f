using Polly.Contrib.WaitAndRetry;

namespace Zenbedex.DataPlatform.Sdk.Core;

/// <summary>
/// Base of retry policy options.
/// </summary>
/// <param name="RetryCount">Retry attempt count.</param>
/// <param name="SingleRetryTimeout">Timeout applied separately to each retry attempt.</param>
/// <param name="TotalTimeout">Timeout across all call.</param>
public abstract record RetryPolicyOptions(TimeSpan SingleRetryTimeout, TimeSpan TotalTimeout, int RetryCount)
{
    /// <summary>
    /// Default instance with options tailored for the platform.
    /// </summary>
    public static ExponentialBackoffWithDecorealtedJitter Default { get; } = new ExponentialBackoffWithDecorealtedJitter(
        RetryCount: 4,
        SingleRetryTimeout: TimeSpan.FromSeconds(8.0),
        TotalTimeout: TimeSpan.FromSeconds(32.0),
        MedianFirstRetryDelay: TimeSpan.FromSeconds(1.0));

    /// <summary>
    /// The promised sequence of delays to be used for retries.
    /// </summary>
    public abstract IEnumerable<TimeSpan> Delay { get; }

    /// <summary>
    /// Exponential backoff with decorelated jitter, taken from Polly.
    /// </summary>
    /// <param name="RetryCount">Retry attempt count.</param>
    /// <param name="SingleRetryTimeout">Timeout applied separately to each retry attempt.</param>
    /// <param name="TotalTimeout">Timeout across all call.</param>
    /// <param name="MedianFirstRetryDelay">Median delay for the first retry.</param>
    public record ExponentialBackoffWithDecorealtedJitter(TimeSpan SingleRetryTimeout, TimeSpan TotalTimeout, int RetryCount, TimeSpan MedianFirstRetryDelay)
        : RetryPolicyOptions(SingleRetryTimeout, TotalTimeout, RetryCount)
    {
        /// <summary>
        /// Each read of this property returns a fresh jittered sequence, so callers should
        /// enumerate it once per call rather than cache it.
        /// </summary>
        public override IEnumerable<TimeSpan> Delay
        {
            get {
                // With fastFirst false, the first delay is jittered around MedianFirstRetryDelay;
                // by default that gives four delays whose median starts near 1 s and roughly
                // doubles each time.
                return global::Polly.Contrib.WaitAndRetry.Backoff.DecorrelatedJitterBackoffV2(
                    medianFirstRetryDelay: MedianFirstRetryDelay,
                    retryCount: RetryCount,
                    fastFirst: false);
            }
        }
    }
}
