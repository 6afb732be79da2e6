using System;
using System.Reflection;
using log4net;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// Timing helpers that log how long a piece of work took.
    /// </summary>
    public static class StopwatchExtensions
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static Stopwatch StartNew()
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            return stopwatch;
        }

        /// <summary>
        /// Stops the stopwatch and logs the message with the elapsed time.
        /// </summary>
        public static void Stop(this Stopwatch stopwatch, string message)
        {
            stopwatch.Stop();
            log.InfoFormat("{0}: {1:0.000} seconds", message, stopwatch.Elapsed.TotalSeconds);
        }

        /// <summary>
        /// Runs the action and logs a warning, with the description, when it took longer than the
        /// threshold (also when it failed).
        /// </summary>
        public static void LogIfSlow(Action action, Func<string> description, long thresholdMilliseconds)
        {
            var stopwatch = StartNew();
            try
            {
                action();
            }
            finally
            {
                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds > thresholdMilliseconds)
                {
                    log.WarnFormat("{0} took {1:0.000} seconds", description(), stopwatch.Elapsed.TotalSeconds);
                }
            }
        }
    }
}
