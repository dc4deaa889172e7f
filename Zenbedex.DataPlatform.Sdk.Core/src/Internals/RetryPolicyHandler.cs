/*
 * Wraps every outgoing request in a retry policy that encloses a timeout applied to each attempt.
 * The policy is built once in the constructor from the options and logger, then reused by every
 * send. A failed or timed-out attempt is retried after the next configured delay, and each retry
 * and timeout is logged as a warning.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Polly;
using Polly.Extensions.Http;
using Polly.Retry;
using Polly.Timeout;

namespace Zenbedex.DataPlatform.Sdk.Core.Internals
{
    /// <summary>
    /// Delegating handler that adds retry and timeout policies to every request.
    /// </summary>
    internal class RetryPolicyHandler : DelegatingHandler
    {
        /// <summary>
        /// Built once per handler instance and shared by all requests through it.
        /// </summary>
        private readonly IAsyncPolicy<HttpResponseMessage> _policy;

        /// <summary>
        /// Instantiate the <see cref="RetryPolicyHandler"/>.
        /// </summary>
        /// <param name="options">Options for hadling retry and timeout policies.</param>
        /// <param name="innerHandler">The inner handler to wrap.</param>
        /// <param name="logger">A logger.</param>
        public RetryPolicyHandler(RetryPolicyOptions options, HttpMessageHandler innerHandler, ILogger logger) : base(innerHandler)
        {
            // Both arguments are checked before CreatePolicy uses them, so a null fails here
            // rather than on the first request.
            _ = options ?? throw new ArgumentNullException(nameof(options));
            _ = logger ?? throw new ArgumentNullException(nameof(logger));
            _policy = CreatePolicy(options, logger);
        }

        /// <summary>
        /// Processes the request with the retry policy.
        /// </summary>
        /// <param name="request">The request message.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A response.</returns>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            => _policy.ExecuteAsync(async ct => await base.SendAsync(request, ct), cancellationToken);

        private static IAsyncPolicy<HttpResponseMessage> CreatePolicy(RetryPolicyOptions options, ILogger logger)
        {
            // Despite its name this is a wait-and-retry policy. It handles transient HTTP
            // failures, per-attempt timeouts and 429 responses, and waits one entry of
            // options.Delay before each retry.
            var circuitBreakerPolicy = HttpPolicyExtensions
                .HandleTransientHttpError()
                .Or<TimeoutRejectedException>()
                .OrResult(response => response.StatusCode == HttpStatusCode.TooManyRequests)
                .WaitAndRetryAsync(options.Delay, onRetry: (result, delay, context) => OnRetry(result, delay, logger));

            // Each attempt gets SingleRetryTimeout; exceeding it raises TimeoutRejectedException,
            // which the retry policy then treats as retryable.
            AsyncTimeoutPolicy<HttpResponseMessage> timeoutPolicy = Policy.TimeoutAsync<HttpResponseMessage>(options.SingleRetryTimeout, onTimeoutAsync: (context, time, _) => OnTimeout(time, logger));
            // Retry is outer and timeout inner, so the timeout restarts for every attempt instead
            // of capping the whole sequence.
            return Policy.WrapAsync(circuitBreakerPolicy, timeoutPolicy);
        }

        private static Task OnTimeout(TimeSpan time, ILogger logger)
        {
            logger.LogWarning("Attempt exceeded {time}s", time.TotalSeconds);
            return Task.CompletedTask;
        }

        private static void OnRetry(DelegateResult<HttpResponseMessage> failedResult, TimeSpan currentSleepDuration, ILogger logger)
        {
            // A failed attempt carries either an exception or a response; the two checks log
            // whichever is present.
            if (failedResult.Exception is Exception exception)
            {
                logger.LogWarning(exception, "Request failed: {msg} Retrying after {duration}.", exception.Message, currentSleepDuration);
            }
            if (failedResult.Result is HttpResponseMessage result)
            {
                logger.LogWarning("Request failed: {code}. Retrying after {duration}.", result.StatusCode, currentSleepDuration);
            }
        }
    }
}
