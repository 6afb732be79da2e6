// Stands in for System.Threading.Tasks.Schedulers.QueuedTaskScheduler of ParallelExtensionsExtras:
// a scheduler with prioritized queues, running tasks either on its own threads or on a target
// scheduler with a concurrency cap. Written from its callers in this code base.
using System.Collections.Generic;
using System.Linq;

namespace System.Threading.Tasks.Schedulers
{
    /// <summary>
    /// Runs tasks queued to it, or to the queues it hands out, in priority order: a queue with a
    /// lower priority number is served first, tasks of one queue in the order they came, and
    /// tasks queued to this scheduler itself as priority 0. With a thread count, the tasks run on
    /// that many dedicated background threads; with a target scheduler, at most
    /// maxConcurrencyLevel at once on the target.
    /// </summary>
    public sealed class QueuedTaskScheduler : TaskScheduler, IDisposable
    {
        private readonly object sync = new object();
        // The own threads wait on a wait handle, not in Monitor.Wait, in which Mono's Environment.Exit hangs.
        private readonly Semaphore available = new Semaphore(0, int.MaxValue);
        private readonly List<Queue> queues = new List<Queue>();
        private readonly Queue ownQueue;
        private readonly TaskScheduler targetScheduler;
        private readonly int concurrencyLevel;
        private readonly Thread[] threads;
        private int runningOnTarget;
        private bool disposed;

        /// <summary>
        /// Runs tasks on threadCount dedicated background threads; with 0 threads nothing runs.
        /// </summary>
        public QueuedTaskScheduler(int threadCount)
        {
            if (threadCount < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(threadCount));
            }
            concurrencyLevel = threadCount;
            ownQueue = addQueue(new Queue(0, this));
            threads = new Thread[threadCount];
            for (int i = 0; i < threadCount; i++)
            {
                threads[i] = new Thread(threadLoop) { IsBackground = true, Name = "QueuedTaskScheduler thread " + i };
                threads[i].Start();
            }
        }

        /// <summary>
        /// Runs tasks on the target scheduler, at most maxConcurrencyLevel at once (the number of
        /// processors when 0 or less).
        /// </summary>
        public QueuedTaskScheduler(TaskScheduler targetScheduler, int maxConcurrencyLevel)
        {
            this.targetScheduler = targetScheduler ?? throw new ArgumentNullException(nameof(targetScheduler));
            concurrencyLevel = maxConcurrencyLevel > 0 ? maxConcurrencyLevel : Environment.ProcessorCount;
            ownQueue = addQueue(new Queue(0, this));
        }

        public override int MaximumConcurrencyLevel => concurrencyLevel;

        /// <summary>
        /// A new queue, served after the queues of lower priority number and after the queues of
        /// the same priority made before it.
        /// </summary>
        public TaskScheduler ActivateNewQueue(int priority)
        {
            return addQueue(new Queue(priority, this));
        }

        /// <summary>
        /// Stops the scheduler's threads once their current tasks end; queued tasks never run.
        /// </summary>
        public void Dispose()
        {
            lock (sync)
            {
                disposed = true;
                if (threads?.Length > 0)
                {
                    available.Release(threads.Length);
                }
            }
        }

        protected override void QueueTask(Task task)
        {
            ownQueue.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (sync)
            {
                return queues.SelectMany(q => q.Tasks).ToList();
            }
        }

        private Queue addQueue(Queue queue)
        {
            lock (sync)
            {
                int index = queues.FindLastIndex(q => q.Priority <= queue.Priority);
                queues.Insert(index + 1, queue);
            }
            return queue;
        }

        private void enqueue(Queue queue, Task task)
        {
            lock (sync)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(nameof(QueuedTaskScheduler));
                }
                queue.Tasks.Enqueue(task);
                if (threads != null)
                {
                    available.Release();
                    return;
                }
                if (runningOnTarget >= concurrencyLevel)
                {
                    return;
                }
                runningOnTarget++;
            }
            Task.Factory.StartNew(targetLoop, CancellationToken.None, TaskCreationOptions.None, targetScheduler);
        }

        /// <summary>
        /// Takes the next task by priority; call under the lock.
        /// </summary>
        private bool tryTake(out Queue owner, out Task task)
        {
            foreach (var queue in queues)
            {
                if (queue.Tasks.Count > 0)
                {
                    owner = queue;
                    task = queue.Tasks.Dequeue();
                    return true;
                }
            }
            owner = null;
            task = null;
            return false;
        }

        private void targetLoop()
        {
            while (true)
            {
                Queue owner;
                Task task;
                lock (sync)
                {
                    if (disposed || !tryTake(out owner, out task))
                    {
                        runningOnTarget--;
                        return;
                    }
                }
                owner.Run(task);
            }
        }

        private void threadLoop()
        {
            while (true)
            {
                try
                {
                    Queue owner = null;
                    Task task = null;
                    while (true)
                    {
                        lock (sync)
                        {
                            if (disposed)
                            {
                                return;
                            }
                            if (tryTake(out owner, out task))
                            {
                                break;
                            }
                        }
                        available.WaitOne();
                    }
                    owner.Run(task);
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
            }
        }

        private bool runOwn(Task task)
        {
            return TryExecuteTask(task);
        }

        /// <summary>
        /// A queue of the scheduler; tasks started on it run through the scheduler.
        /// </summary>
        private sealed class Queue : TaskScheduler
        {
            private readonly QueuedTaskScheduler scheduler;

            public Queue(int priority, QueuedTaskScheduler scheduler)
            {
                Priority = priority;
                this.scheduler = scheduler;
            }

            public int Priority { get; }

            public Queue<Task> Tasks { get; } = new Queue<Task>();

            public override int MaximumConcurrencyLevel => scheduler.MaximumConcurrencyLevel;

            public void Add(Task task)
            {
                scheduler.enqueue(this, task);
            }

            /// <summary>
            /// A task must run through the scheduler it was queued to.
            /// </summary>
            public void Run(Task task)
            {
                if (this == scheduler.ownQueue)
                {
                    scheduler.runOwn(task);
                }
                else
                {
                    TryExecuteTask(task);
                }
            }

            protected override void QueueTask(Task task)
            {
                Add(task);
            }

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                return false;
            }

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                lock (scheduler.sync)
                {
                    return Tasks.ToList();
                }
            }
        }
    }
}
