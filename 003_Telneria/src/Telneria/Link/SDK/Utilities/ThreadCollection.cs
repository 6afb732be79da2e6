using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using log4net;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// Tracks spawned background threads, interrupts those past their timeout from a timer, and
    /// interrupts threads by request ID.
    /// </summary>
    public class ThreadCollection
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly object lockObj = new object();

        public const int NO_TIMEOUT = -1;
        public const int UNINTERRUPTABLE_ID = -1;

        private readonly ConcurrentDictionary<Thread, ThreadInfo> threads = new ConcurrentDictionary<Thread, ThreadInfo>();
        /// <summary>
        /// A thread is interrupted at most one check interval after its timeout. For example, a
        /// 5000 ms timeout with the 60 s default may run about 65 s.
        /// </summary>
        private const int DEFAULT_TIMEOUT_CHECK_INTERVAL_MS = 60 * 1000; // 60s

        private string id;
        private Timer timer;
        private readonly int timeoutCheckIntervalMillis;

        public ThreadCollection() : this("Thread Collection ID not set")
        {
        }

        /// <summary>
        /// This method creates the ThreadCollection but it does not start the thread monitor unless Spawn is called to create a thread.
        /// </summary>
        /// <param name="id">an identifier used for logging</param>
        public ThreadCollection(string id) : this(id, DEFAULT_TIMEOUT_CHECK_INTERVAL_MS)
        {
        }

        /// <summary>
        /// This method creates the ThreadCollection but it does not start the thread monitor unless Spawn is called to create a thread.
        /// </summary>
        /// <param name="id">an identifier used for logging</param>
        /// <param name="timeoutCheckIntervalMillis">the frequency with which to check for timed out threads</param>
        public ThreadCollection(string id, int timeoutCheckIntervalMillis)
        {
            this.id = id;
            this.timeoutCheckIntervalMillis = timeoutCheckIntervalMillis;
        }

        /// <summary>
        /// The lock keeps this to a single timer. The timer starts lazily on the first Spawn and
        /// again after ShutDownAll disposes it.
        /// </summary>
        private void startMonitorIfNotRunning()
        {
            lock (lockObj) {
                if (timer == null) {
                    timer = new Timer(ignored =>
                    {
                        // Timer callbacks run on the thread pool, and ConcurrentDictionary
                        // tolerates adds and removes during enumeration. The interrupt repeats on
                        // every tick while the thread runs, and takes effect only when the thread
                        // sleeps, waits or joins.
                        foreach (ThreadInfo info in threads.Values) {
                            if (info.IsTimedOut()) {
                                log.WarnFormat("Interrupting request {0} which has run for longer than the timeout of {1}ms",
                                    info.thread.Name, info.timeoutMillis);
                                info.thread.Interrupt();
                            }
                        }
                    }, null, timeoutCheckIntervalMillis, timeoutCheckIntervalMillis);
                }
            }
        }

        public string ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Creates a thread that will never timeout and cannot be interrupted.
        /// </summary>
        public Thread Spawn(Action callback) {
            return Spawn(callback, NO_TIMEOUT, UNINTERRUPTABLE_ID, ThreadPriority.Normal);
        }

        public Thread Spawn(Action callback, ThreadPriority priority)
        {
            return Spawn(callback, NO_TIMEOUT, UNINTERRUPTABLE_ID, priority);
        }

        /// <summary>
        /// Creates a thread that can timeout and be interrupted.
        /// </summary>
        /// <param name="callback">the <see cref="Action"/> the execute</param>
        /// <param name="timeoutMillis">the time to wait before timing out and interrupting this request</param>
        /// <param name="requestId">a unique identifier referencing this request that can be used to interrupt the request.  Use UNINTERRUPTABLE_ID (-1) for non-cancelable threads.</param>
        public Thread Spawn(Action callback, long timeoutMillis, long requestId)
        {
            return Spawn(callback, timeoutMillis, requestId, ThreadPriority.Normal);
        }

        /// <summary>
        /// Several threads may share a requestId; Interrupt reaches them all.
        /// </summary>
        public Thread Spawn(Action callback, long timeoutMillis, long requestId, ThreadPriority priority)
        {
            startMonitorIfNotRunning();
            Thread thread = new Thread(() =>
            {
                try
                {
                    callback();
                }
                catch (Exception e)
                {
                    // Interrupts and cancellations end quietly at debug level. Other exceptions
                    // are logged and swallowed, so none escape the thread.
                    if (e is ThreadInterruptedException)
                        log.DebugFormat("Request {0} interrupted", requestId);
                    else if (e is OperationCanceledException)
                        log.DebugFormat("Request {0} canceled", requestId);
                    else
                        log.Error("Error in thread:", e);
                }
                finally
                {
                    ThreadInfo ignore;
                    // Removed in finally so a finished thread leaves the collection whatever the
                    // outcome.
                    threads.TryRemove(Thread.CurrentThread, out ignore);
                }
            });
            // Added before Start, so the thread's own TryRemove cannot run before the add and
            // leave a stale entry.
            threads.TryAdd(thread, new ThreadInfo(thread, timeoutMillis, requestId));
            // Background threads don't keep the process alive.
            thread.IsBackground = true;
            thread.Priority = priority;
            thread.Start();

            return thread;
        }

        /// <summary>
        /// Interrupt all the threads with a certain requestID
        /// </summary>
        /// <param name="requestId">the id that was (or will be) assigned to the thread via <see cref="Spawn(System.Action, long, long)"/>.  Use UNINTERRUPTABLE_ID (-1) for optional-to-track threads specifically listed as non-interruptable.</param>
        public void Interrupt(long requestId)
        {
            // No lock is taken; a thread spawned during this loop may or may not be seen.
            foreach (var info in threads.Values)
            {
                if (info.requestId == requestId)
                {
                    log.InfoFormat("Interrupting request with ID {0} due to cancellation or timeout", requestId);
                    info.thread.Interrupt();
                }
            }
        }

        /// <summary>
        /// Shut down all the threads in the collection
        /// </summary>
        public void ShutDownAll()
        {
            lock (lockObj) {
                foreach (var thread in threads.Keys)
                {
                    // Blocks until each thread exits, interrupting it again after every one-second
                    // join.
                    shutdownThread(thread);
                }
                threads.Clear();
                if (timer != null) {
                    log.InfoFormat("ThreadCollection[{0}]: Shutting down monitor thread", id);
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        public int Count => threads.Count;

        /// <summary>
        /// Shut down a single thread
        /// </summary>
        private void shutdownThread(Thread thread)
        {
            log.InfoFormat("{0} shutting down thread: {1}", id, thread.Name);
            while (true) {
                thread.Interrupt();
                try {
                    thread.Join(1000);
                    if (!thread.IsAlive)
                        break;
                    log.InfoFormat("{0} continuing to try to shut down thread: {1}", id, thread.Name);
                }
                catch (ThreadInterruptedException) {
                    break;
                }
            }
            log.InfoFormat("{0} successfully shut down thread: {1}", id, thread.Name);
        }

        protected internal bool IsShutdown()
        {
            // True only when no threads are tracked and the monitor timer has been disposed.
            return threads.IsEmpty && timer == null;
        }

        internal class ThreadInfo
        {
            internal Thread thread { get; private set; }
            internal long timeoutMillis { get; private set; }
            internal long requestId { get; private set; }
            internal Stopwatch stopwatch { get; private set; }

            internal ThreadInfo(Thread thread, long timeoutMillis, long requestId)
            {
                this.thread = thread;
                this.timeoutMillis = timeoutMillis;
                this.requestId = requestId;

                // Started at construction, before Thread.Start, so the timeout counts from Spawn.
                this.stopwatch = new Stopwatch();
                this.stopwatch.Start();
            }

            internal bool IsTimedOut()
            {
                // Negative numbers mean no timeout
                return timeoutMillis >= 0 && stopwatch.ElapsedMilliseconds > timeoutMillis;
            }
        }
    }
}
