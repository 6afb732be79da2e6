using System;

namespace Telneria.Link.Connector.PI.Common
{
    /// <summary>
    /// Encapsulates the logic for determining how many "arc max collects" to allow when communicating with a PI/AF server.
    /// "Arc max collect" is a security feature designed to prevent the PI/AF server from using too much memory to
    /// serve a request. If you try to collect, e.g., 1 million samples at once, you'll get an error: arc max collect has
    /// been exceeded. However you can set this limit higher if you want. However there's a little bit of a risk:
    /// if you set the limit too high (e.g., 9 million), then someone might actually send a request large enough that it
    /// might bring down the PI server. So the point of this class is to figure out the maximum number of samples that
    /// can be retrieved without running into a "arc max collect exceeded" exception.
    /// </summary>
    public class ArcMaxCollectHelper
    {
        private readonly object sync = new object();
        /// <summary>
        /// okay only grows through ThisSampleCountWorked and only drops back to 1 when a reported
        /// failure is at or below it. A limit of 1 is the floor, so CalculateSampleLimit never
        /// suggests less than 1 once a failure is known, unless the caller's own limit is lower.
        /// </summary>
        private int okay = 1; // Always assume that it is okay to ask for a single sample
        /// <summary>
        /// Null until the first failure is reported. While null, the caller's own limit is passed
        /// through unchanged.
        /// </summary>
        private int? tooLarge;

        /// <summary>
        /// The caller should report to us any "sample limit" that they tried which caused the PI server to complain that
        /// we exceeded arc max collect, so that we can refine our estimate on what the maximum sample limit should be.
        /// </summary>
        /// <param name="sampleLimitThatIsTooLarge">A sample limit (number of samples to retrieve) in a call to PI that
        /// ultimately failed because we exceeded arc max collect.</param>
        public void ThisSampleLimitIsTooLarge(int sampleLimitThatIsTooLarge)
        {
            ensureNonNegativeLimit(sampleLimitThatIsTooLarge);
            lock (sync)
            {
                // Record the smallest number that causes us to exceed arc max collect
                tooLarge = tooLarge.HasValue ? Math.Min(tooLarge.Value, sampleLimitThatIsTooLarge) : sampleLimitThatIsTooLarge;
                // If a failure is at or below a value that once worked, the two reports disagree.
                // Resetting okay to 1 keeps the next search between 1 and tooLarge.
                if (tooLarge <= okay)
                {
                    // The user has configured a really ridiculous value of arcpointeventsmax, that is
                    // smaller than 2. So just set okay to 1, so that we don't get confused.
                    okay = 1;
                }
            }
        }

        /// <summary>
        /// The caller should report to us any "sample limit" that they tried and worked (didn't exceed arc max collect),
        /// so that we can refine our estimate on what the maximum sample limit should be.
        /// </summary>
        /// <param name="sampleCountThatWorked">A sample limit (number of samples to retrieve) in a call to PI that
        /// ultimately succeeded (didn't exceed arc max collect).</param>
        public void ThisSampleCountWorked(int sampleCountThatWorked)
        {
            ensureNonNegativeLimit(sampleCountThatWorked);
            lock (sync)
            {
                // A success never lowers okay, so reports that arrive out of order cannot undo a
                // larger success.
                okay = Math.Max(okay, sampleCountThatWorked);
            }
        }

        /// <summary>
        /// The caller should wait until the very last minute to ask us what limit to pass into PI's API.
        /// You can pass in a telneriaImposedSampleLimit, which is our best-effort attempt to limit memory usage on the Telneria
        /// Data Lab worker.
        /// </summary>
        /// <param name="telneriaImposedSampleLimit">Physical memory limits on the Data Lab worker node can be reached if too
        /// many samples are retrieved from PI at one time. In that case, you can pass in a telneriaImposedSampleLimit such
        /// that we will return min(our recommended max sample limit, telneriaImposedSampleLimit)</param>
        /// <returns>The number of samples to allow in your request to PI, so that you don't get an
        /// "arc max collect exceeded" exception.</returns>
        public int CalculateSampleLimit(int telneriaImposedSampleLimit)
        {
            lock (sync)
            {
                // Until a failure is seen there is no upper bound to search under.
                if (!tooLarge.HasValue)
                {
                    // Nobody has reported a sample limit to us yet
                    return telneriaImposedSampleLimit;
                }

                // Abs is used because okay can pass tooLarge through ThisSampleCountWorked. For
                // example, okay 1000 and tooLarge 1005 returns 1000.
                if (Math.Abs(tooLarge.Value - okay) < 10)
                {
                    // If the difference is less than 10, go ahead and take the lower limit (probably it is
                    // okay to retrieve that many samples). If we binary search on this range, we'll end up making
                    // a lot of calls that will fail.
                    return Math.Min(okay, telneriaImposedSampleLimit);
                }

                // Otherwise try the midpoint between the largest limit that worked and the smallest one that failed.
                return Math.Min((tooLarge.Value + okay) / 2, telneriaImposedSampleLimit);
            }
        }

        /// <summary>
        /// Zero is allowed; only negative limits are rejected, before the lock is taken.
        /// </summary>
        private static void ensureNonNegativeLimit(int sampleLimit)
        {
            if (sampleLimit < 0)
            {
                throw new ArgumentException("Sample limit must be non-negative, but was " + sampleLimit);
            }
        }
    }
}
