/*
 * Adds a Trace level to log4net's ILog, which has no trace methods of its own, by logging through
 * the underlying ILogger at Level.Trace.
 */
using System;
using System.Globalization;
using System.Reflection;
using log4net;
using log4net.Core;
using log4net.Util;

namespace Telneria.Link.SDK.Utilities
{
    public static class LogExtensions
    {
        public static void TraceFormat(this ILog log, string format, params object[] args)
        {
            // The message is formatted with invariant culture and only when trace is enabled;
            // passing LogExtensions as the declaring type lets log4net skip this frame when
            // locating the caller.
            if (IsTraceEnabled)
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, new SystemStringFormat(CultureInfo.InvariantCulture, format, args), null);
        }

        /// <summary>
        /// Checks the logger named for LogExtensions itself, not the caller's logger, so every
        /// trace call is gated by that one logger's configured level.
        /// </summary>
        public static bool IsTraceEnabled => LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType).Logger.IsEnabledFor(Level.Trace);

        public static void Trace(this ILog log, object message, Exception exception)
        {
            if (IsTraceEnabled)
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, message, exception);
        }

        /// <summary>
        /// Log a message at level Trace.  Just like ILog.Debug except info level is lower (more verbose)
        /// </summary>
        public static void Trace(this ILog log, object message)
        {
            // Delegates to the overload with a null exception, which repeats the enabled check.
            if (IsTraceEnabled)
                log.Trace(message, null);
        }
    }
}
