using System;
using System.Diagnostics;

namespace Telneria.Utilities {
    /// <summary>
    /// Returns a value indicating whether a retry attempt should happen. By default retries
    /// every 30 seconds. After a successful retry, the exponential backoff logic is reset.
    /// Adjustable retry interval.
    /// </summary>
    public class BackoffRetryHelper {
        private readonly Stopwatch stopwatch;
        private readonly double retryInterval;
        private readonly double retryIntervalMaximum;
        /// <summary>
        /// -1 means no attempt has started yet, so ShouldRetry returns true at once and
        /// GetWaitInterval returns 0.
        /// </summary>
        private int attempt = -1;
        private readonly Random random = new Random();

        /// <summary>
        /// BackoffRetryHelper constructor
        /// </summary>
        public BackoffRetryHelper(double retryInterval = 30000.0, double retryIntervalMaximum = 3600.0 * 1000.0) {
            if (retryInterval <= 0.0 || retryIntervalMaximum <= 0.0) {
                throw new ArgumentOutOfRangeException("Interval(s) must be greater than 0");
            }
            stopwatch = new Stopwatch();
            this.retryInterval = retryInterval;
            this.retryIntervalMaximum = retryIntervalMaximum;
        }

        /// <summary>
        /// A boolean that is true if sufficient time has elapsed between calls to Advance().
        /// Uses exponential back-off by default.
        /// </summary>
        public bool ShouldRetry() {
            // Each call draws new jitter, so two calls at the same elapsed time can disagree.
            return attempt < 0 || stopwatch.ElapsedMilliseconds >= GetWaitInterval();
        }

        /// <summary>
        /// Starts the retry interval. Call this after a call to ShouldRetry() returns true.
        /// </summary>
        public void Advance() {
            // The stopwatch is restarted here so the wait counts from this attempt, not from the
            // first one.
            stopwatch.Reset();
            attempt++;
            stopwatch.Start();
        }

        /// <summary>
        /// Resets the retry count, so the exponential backoff starts over.
        /// </summary>
        public void Reset() {
            attempt = -1;
        }

        /// <summary>
        /// Returns the amount of time ShouldRetry() should wait before returning true;
        /// </summary>
        public double GetWaitInterval() {
            if (attempt < 0) {
                return 0;
            }
            // Jitter lies in [1, 2), so the wait ranges from the base delay up to just under twice
            // it. Example: attempt 2 with 30000 ms gives 120000 to 239999 ms, capped at the
            // maximum.
            var jitter= random.NextDouble() + 1.0;
            var delay = retryInterval;
            var exponent = 2;
            var iteration = attempt;
            var max = retryIntervalMaximum;
            // Math.Pow keeps large attempts finite (possibly Infinity), and Math.Min then clamps
            // the result to the maximum.
            return Math.Floor(Math.Min(jitter * delay * Math.Pow(exponent, iteration), max));
        }
    }
}
