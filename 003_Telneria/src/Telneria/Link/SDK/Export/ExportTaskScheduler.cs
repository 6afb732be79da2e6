/*
 * Runs tasks on three prioritized sub-queues of one QueuedTaskScheduler, which sits on the default
 * scheduler and caps how many tasks run at once. Each queue is activated with its enum value as
 * priority, and lower values are served first, so Fast work precedes Normal work and Normal
 * precedes Slow.
 */
using System;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    ///     A wrapper around the QueuedTaskScheduler that exposes the sub-TaskSchedulers as properties
    /// </summary>
    public class ExportTaskScheduler : IDisposable
    {
        #region Public Enums
        
        public enum Queue
        {
            Fast,
            Normal,
            Slow
        }

        #endregion

        #region Public Methods

        public ExportTaskScheduler(int maxConcurrencyLevel)
        {
            // maxConcurrencyLevel bounds the tasks running at once across all three queues
            // combined.
            taskScheduler = new QueuedTaskScheduler(TaskScheduler.Default, maxConcurrencyLevel);
            fastQueue = taskScheduler.ActivateNewQueue((int) Queue.Fast);
            normalQueue = taskScheduler.ActivateNewQueue((int) Queue.Normal);
            slowQueue = taskScheduler.ActivateNewQueue((int) Queue.Slow);
        }

        /// <summary>
        /// The task must not already be started, since Task.Start throws in that case; an unknown
        /// Queue value leaves the task unstarted.
        /// </summary>
        public virtual void QueueTask(Task task, Queue queue)
        {
            switch (queue)
            {
                case Queue.Fast:
                    task.Start(fastQueue);
                    break;
                case Queue.Normal:
                    task.Start(normalQueue);
                    break;
                case Queue.Slow:
                    task.Start(slowQueue);
                    break;
                default:
                    return;
            }
        }
        
        public void Dispose()
        {
            taskScheduler.Dispose();
        }

        #endregion

        #region Private Members

        private readonly QueuedTaskScheduler taskScheduler;
        private readonly TaskScheduler fastQueue;
        private readonly TaskScheduler normalQueue;
        private readonly TaskScheduler slowQueue;

        #endregion
    }
}
