/*
 * Calls barkFunction for any monitored activity whose stopwatch has run longer than its configured
 * timeout without a Reset. Initialize creates and starts one stopwatch per WatchdogTimer value and
 * starts the polling thread; other code calls Reset to restart a timer, and Destroy stops the
 * thread. Timeouts are read on every pass from the config field named after each timer, so config
 * changes apply on the next pass. When the config explicitly disables the watchdog, Initialize and
 * Reset both return without doing anything.
 */
using log4net;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

// ReSharper disable InconsistentlySynchronizedField

namespace Telneria.Link.Agent
{

    public class Watchdog
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public enum WatchdogTimer
        {
            TelneriaServerHttpConnection,
            TelneriaServerWebSocketConnection,
            TelneriaServerResponse,
            AgentHeartbeat,
            HighMemoryUse,
            ConnectorConfigChange
        }

        private Thread watchdogThread;
        /// <summary>
        /// Interval between checks, so a timeout is noticed up to one period late.
        /// </summary>
        public TimeSpan LoopPeriod = TimeSpan.FromSeconds(1);
        private Action<WatchdogTimer> barkFunction;
        /// <summary>
        /// Called once per timer in Initialize to create that timer's stopwatch.
        /// </summary>
        private Func<WatchdogTimer, Stopwatch> stopwatchFactory;
        /// <summary>
        /// Filled only by Initialize; the watchdog thread and Reset both access it under its own
        /// lock.
        /// </summary>
        private Dictionary<WatchdogTimer, Stopwatch> watchdogTimers;

        private WatchdogConfigV1 config;

        public Watchdog() : this(null, null, null)
        {
        }

        public Watchdog(WatchdogConfigV1 config, Action<WatchdogTimer> barkFunction, Func<WatchdogTimer, Stopwatch> stopwatchFactory)
        {
            this.config = config;
            this.barkFunction = barkFunction;
            this.stopwatchFactory = stopwatchFactory;
            watchdogTimers = new Dictionary<WatchdogTimer, Stopwatch>();
        }

        /// <summary>
        /// Only an explicit false disables the watchdog, and a null WatchdogEnabled counts as
        /// enabled. Reset relies on the dictionary filled here, so when enabled it must not be
        /// called before Initialize.
        /// </summary>
        public virtual void Initialize()
        {
            if (config.WatchdogEnabled.HasValue && !config.WatchdogEnabled.Value)
            {
                log.Debug("Watchdog is disabled");
                return;
            }

            lock (watchdogTimers)
            {
                foreach (WatchdogTimer watchdogTimer in Enum.GetValues(typeof(WatchdogTimer)))
                {
                    watchdogTimers[watchdogTimer] = stopwatchFactory(watchdogTimer);
                    watchdogTimers[watchdogTimer].Start();
                    log.InfoFormat("Watchdog timeout: {0}: {1}", watchdogTimer, getTimeout(watchdogTimer));
                }
            }
            watchdogThread = new Thread(watchdog);
            watchdogThread.Start();
            log.Info("Watchdog initialized");
        }

        /// <summary>
        /// Looks up the public field of the config named after the timer, so config field names
        /// must match the enum member names. A missing field or a null value falls back to
        /// getTimeoutDefault, and a lookup error is logged first.
        /// </summary>
        private string getTimeout(WatchdogTimer watchdogTimerName)
        {
            string watchdogTimeoutValue = null;
            try
            {
                watchdogTimeoutValue = (string) config.GetType().GetField(watchdogTimerName.ToString())
                    .GetValue(config);
            }
            catch (Exception e)
            {
                log.Error($"Error encountered getting config field '{watchdogTimerName}'", e);
            }

            // If there's no watchdog timeout in the config, use a default
            if (watchdogTimeoutValue == null)
            {
                watchdogTimeoutValue = getTimeoutDefault();
            }

            return watchdogTimeoutValue;
        }

        private string getTimeoutDefault()
        {
            return "10m";
        }

        /// <summary>
        /// Each pass sleeps, then checks every timer. A bark does not restart the stopwatch, so a
        /// timer left unreset barks again on every pass. Only an interrupt ends the loop; any other
        /// exception, such as one from parsing a timeout, is logged and the loop carries on.
        /// </summary>
        private void watchdog()
        {
            Thread.CurrentThread.Name = "Watchdog";

            while (true)
            {
                try
                {
                    Thread.Sleep(LoopPeriod);

                    foreach (WatchdogTimer watchdogTimerName in Enum.GetValues(typeof(WatchdogTimer)))
                    {
                        var timeoutNotParsed = getTimeout(watchdogTimerName);

                        TimeSpan timeout = TimeInterval.ParseFriendlyDuration(timeoutNotParsed);
                        TimeSpan elapsed;
                        lock (watchdogTimers)
                        {
                            elapsed = watchdogTimers[watchdogTimerName].Elapsed;
                        }

                        if (elapsed >= timeout)
                        {
                            log.WarnFormat(
                                "Watchdog for {0} has timed out after {1:#.0} seconds (timeout is {2} second(s))",
                                watchdogTimerName, elapsed.TotalSeconds, (int) timeout.TotalSeconds);
                            barkFunction(watchdogTimerName);
                        }
                    }
                }
                catch (ThreadInterruptedException)
                {
                    log.Debug("Watchdog thread interrupted");
                    break;
                }
                catch (Exception e)
                {
                    log.Error("Watchdog thread encountered exception, ignoring", e);
                }
            }
        }

        public virtual void Reset(WatchdogTimer watchdogTimer)
        {
            if (config.WatchdogEnabled.HasValue && !config.WatchdogEnabled.Value)
            {
                return;
            }
            lock (watchdogTimers)
            {
                watchdogTimers[watchdogTimer].Restart();
            }
        }

        /// <summary>
        /// Interrupts the thread and waits up to 5 seconds per try, repeating until the thread has
        /// ended; it gives up only if the thread calling Destroy is itself interrupted while
        /// waiting.
        /// </summary>
        public virtual void Destroy()
        {
            if (watchdogThread != null)
            {
                while (true)
                {
                    watchdogThread.Interrupt();
                    try
                    {
                        watchdogThread.Join(TimeSpan.FromSeconds(5));
                    }
                    catch (ThreadInterruptedException)
                    {
                        log.Error("Watchdog.destroy() interrupted before it could confirm shut down");
                        break;
                    }

                    if (watchdogThread.IsAlive)
                    {
                        log.ErrorFormat("Could not interrupt watchdog thread, trying again...");
                    }
                    else
                    {
                        break;
                    }
                }

                watchdogThread = null;
            }
        }

    }
}
