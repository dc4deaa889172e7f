/*
 * Describes how failed calls are retried: a per-attempt timeout, an overall timeout, a retry count
 * and a sequence of delays. The nested record draws its delays from Polly's decorrelated-jitter
 * backoff, and Default gives four retries starting near one second, with eight-second attempts
 * inside thirty-two seconds overall.
 */
namespace Evvano.ServiceSdk
{
    using Polly.Contrib.WaitAndRetry;

    public abstract record RetryPolicyOptions(TimeSpan SingleRetryTimeout, TimeSpan TotalTimeout, int RetryCount)
    {
        /// <inheritdoc cref="Backoff.DecorrelatedJitterBackoffV2(TimeSpan, int, int?, bool)"/>
        /// <seealso href="https://learn.microsoft.com/en-us/azure/architecture/best-practices/retry-service-specific#general-rest-and-retry-guidelines"/>.
        public static ExponentialBackoffWithDecorealtedJitter Default { get; } = new(
        SingleRetryTimeout: TimeSpan.FromSeconds(8),
        TotalTimeout: TimeSpan.FromSeconds(32),
        RetryCount: 4,
        MedianFirstRetryDelay: TimeSpan.FromSeconds(1));

        public abstract IEnumerable<TimeSpan> Delay { get; }

        public record ExponentialBackoffWithDecorealtedJitter(TimeSpan SingleRetryTimeout, TimeSpan TotalTimeout, int RetryCount, TimeSpan MedianFirstRetryDelay)
            : RetryPolicyOptions(SingleRetryTimeout, TotalTimeout, RetryCount)
        {
            /// <summary>
            /// Each read calls the backoff again, giving RetryCount freshly jittered delays.
            /// </summary>
            public override IEnumerable<TimeSpan> Delay => Backoff.DecorrelatedJitterBackoffV2(MedianFirstRetryDelay, RetryCount);
        }
    }
}
