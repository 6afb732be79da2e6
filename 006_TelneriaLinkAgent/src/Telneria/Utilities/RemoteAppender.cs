using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace Telneria.Utilities
{
    /// <summary>
    /// Log4Net appender which outputs logs to a FixedSizeConcurrentQueue.
    /// This is useful to sending logs remotely as they occur.
    /// </summary>
    public class RemoteAppender : AppenderSkeleton
    {
        private readonly FixedSizeConcurrentQueue<LoggingEvent> queue;

        private readonly Logger logger;

        public RemoteAppender(int queueSize)
        {
            // The cast requires the default repository to be a log4net Hierarchy.
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            logger = hierarchy.Root;
            queue = new FixedSizeConcurrentQueue<LoggingEvent>(queueSize);
        }

        /// <summary>
        /// It is possible to add this appender to a specific logger. This may be useful for directing some events
        /// to the remote log.
        /// </summary>
        public RemoteAppender(int queueSize, string loggerName)
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            // GetLogger returns the named logger, creating it with the hierarchy's factory if it
            // does not exist yet.
            logger = hierarchy.GetLogger(loggerName, hierarchy.LoggerFactory);
            queue = new FixedSizeConcurrentQueue<LoggingEvent>(queueSize);
        }

        /// <summary>
        /// Attaches this appender to the logger it was created with.
        /// </summary>
        public void AddToLogger()
        {
            // Events reach Append only while this appender is attached, so nothing is queued
            // before this call.
            logger.AddAppender(this);
        }

        /// <summary>
        /// Detaches this appender from the logger it was created with.
        /// </summary>
        public void DetachFromLogger()
        {
            logger.RemoveAppender(this);
        }

        /// <summary>
        /// Dequeues the next LoggingEvent.
        /// </summary>
        /// <returns>The next LoggingEvent if there is one, otherwise null</returns>
        public LoggingEvent Dequeue()
        {
            // An empty queue yields null rather than throwing, so a consumer can poll in a loop
            // until null.
            return queue.TryDequeue(out LoggingEvent result) ? result : null;
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            // Volatile event data is fixed before storing; once the queue exceeds queueSize, the oldest event is
            // dropped and the overflow flag is set.
            loggingEvent.Fix = FixFlags.Partial;
            queue.Enqueue(loggingEvent);
        }

        /// <summary>
        /// It is possible for the queue to overflow if the rate at which messages are produced exceeds the rate at
        /// which they are consumed. This will return true if this has happened at any point since the last time this
        /// method was called.
        ///
        /// If the overflow flag is true, then some log messages may have been lost.
        /// </summary>
        public bool GetAndClearOverflowFlag()
        {
            return queue.GetAndClearOverflowFlag();
        }
    }
}
