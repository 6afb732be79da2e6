/*
 * Runs a supplied consumer on one dedicated background thread, feeding it messages in arrival
 * order from a blocking queue. Enqueue pairs each message with a TaskCompletionSource and returns
 * its task; only the consumer can complete it. Start builds the queue, token and thread and runs
 * them; Stop cancels, waits for the thread and returns the messages it never took. Since each
 * Start builds fresh state, the executor can be restarted after Stop.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Telneria.Link.SDK.Utilities
{
    public class SingleConsumerExecutor<Message, Result>
    {
        BlockingCollection<Tuple<Message, TaskCompletionSource<Result>>> queue;
        CancellationTokenSource cancellationTokenSource;
        Thread thread;
        string threadName;

        readonly Action<Message, TaskCompletionSource<Result>> consumer;
        /// <summary>
        /// Guards Start and Stop; Enqueue requires it to be true.
        /// </summary>
        private bool started;

        public SingleConsumerExecutor(Action<Message, TaskCompletionSource<Result>> consumer)
            : this(null, consumer)
        {
        }

        public SingleConsumerExecutor(string threadName, Action<Message, TaskCompletionSource<Result>> consumer)
        {
            this.consumer = consumer;
            this.threadName = threadName;
        }

        /// <summary>
        /// MethodImplOptions.Synchronized locks on the instance, so Start and Stop can't interleave
        /// with each other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void Start()
        {
            if (!started)
            {
                Initialize();
                thread.Start();
                started = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public List<Message> Stop()
        {
            if (started)
            {
                var remainingMessages = Destroy();
                started = false;
                return remainingMessages;
            }

            return new List<Message>();
        }

        /// <summary>
        /// Throws before Start or after Stop. The returned task completes only when the consumer
        /// sets a result, exception or cancellation on it.
        /// </summary>
        public Task<Result> Enqueue(Message message)
        {
            if (!started)
                throw new InvalidOperationException("Cannot enqueue a message before the executor is started");

            var tcs = new TaskCompletionSource<Result>();
            var bundledMessage = new Tuple<Message, TaskCompletionSource<Result>>(message, tcs);
            // The queue has no bound, so Add doesn't block, and wrapping a ConcurrentQueue makes
            // Take return messages in FIFO order.
            queue.Add(bundledMessage);
            return tcs.Task;
        }

        /// <summary>
        /// The started check repeats the one in Start, its only caller.
        /// </summary>
        private void Initialize()
        {
            if (!started)
            {
                var concurrentQueue = new ConcurrentQueue<Tuple<Message, TaskCompletionSource<Result>>>();
                queue = new BlockingCollection<Tuple<Message, TaskCompletionSource<Result>>>(concurrentQueue);
                cancellationTokenSource = new CancellationTokenSource();

                // Process reads the queue and token fields when it runs; both are assigned before
                // the thread starts.
                thread = new Thread(Process);
                if (threadName != null)
                {
                    thread.Name = threadName;
                }

                // A background thread won't keep the process alive if Stop is never called.
                thread.IsBackground = true;
            }
        }

        private List<Message> Destroy()
        {
            // Cancel wakes a blocked Take; Join then waits for any consumer call in progress to
            // return, so Stop takes as long as that call.
            cancellationTokenSource.Cancel();
            thread.Join();

            // Messages still queued go back to the caller, and their tasks are left incomplete.
            var remainingMessages = queue.ToArray().Select(bundledMessage => bundledMessage.Item1).ToList();

            thread = null;

            queue.Dispose();
            queue = null;

            cancellationTokenSource.Dispose();
            cancellationTokenSource = null;


            return remainingMessages;
        }

        /// <summary>
        /// The token is checked between messages, so a consumer call already running finishes
        /// before the loop exits.
        /// </summary>
        void Process()
        {
            var token = cancellationTokenSource.Token;
            while (!token.IsCancellationRequested)
            {
                Tuple<Message, TaskCompletionSource<Result>> bundledMessage;
                try
                {
                    bundledMessage = queue.Take(token);
                }
                catch (OperationCanceledException)
                {
                    // ignore as it's expected when the BlockingCollection.Take() is canceled
                    break;
                }

                var message = bundledMessage.Item1;
                var tcs = bundledMessage.Item2;
                // The consumer runs on this thread; an exception it throws propagates out of
                // Process and ends the loop.
                consumer(message, tcs);
            }
        }
    }
}
