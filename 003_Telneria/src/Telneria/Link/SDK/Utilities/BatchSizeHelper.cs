using System;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// Adapts a batch size so that each batch takes about the target duration. Callers wrap each
    /// batch in Start and Stop; after Stop, BatchSize holds the size to use for the next batch.
    /// </summary>
    public class BatchSizeHelper
    {
        private readonly int maximumBatchSize;
        private readonly TimeSpan targetDuration;
        private readonly Stopwatch stopwatch = new Stopwatch();

        public BatchSizeHelper(int initialBatchSize, TimeSpan targetDuration)
            : this(initialBatchSize, int.MaxValue, targetDuration)
        {
        }

        public BatchSizeHelper(int initialBatchSize, int maximumBatchSize, TimeSpan targetDuration)
        {
            this.maximumBatchSize = Math.Max(1, maximumBatchSize);
            this.targetDuration = targetDuration;
            BatchSize = Math.Max(1, Math.Min(initialBatchSize, this.maximumBatchSize));
        }

        public int BatchSize { get; private set; }

        /// <summary>
        /// Duration of the last batch, between Start and Stop.
        /// </summary>
        public TimeSpan LastDuration { get; private set; }

        /// <summary>
        /// Throughput of the last batch; infinite when the batch took no measurable time.
        /// </summary>
        public double LastItemsPerSecond { get; private set; }

        public void Start()
        {
            stopwatch.Restart();
        }

        /// <summary>
        /// Ends a batch that was as large as the current batch size.
        /// </summary>
        public void Stop()
        {
            Stop(BatchSize);
        }

        /// <summary>
        /// Ends a batch of the given number of items and sizes the next batch to take the target
        /// duration at the measured rate. The size at most doubles or halves per batch, never goes
        /// below 1 or above the maximum, and only grows after a batch that was full.
        /// </summary>
        public void Stop(int count)
        {
            stopwatch.Stop();
            LastDuration = stopwatch.Elapsed;
            LastItemsPerSecond = count / LastDuration.TotalSeconds;

            if (count <= 0)
            {
                return;
            }

            double wanted = LastItemsPerSecond * targetDuration.TotalSeconds;
            if (double.IsNaN(wanted) || double.IsInfinity(wanted))
            {
                wanted = double.MaxValue;
            }
            if (wanted > BatchSize && count < BatchSize)
            {
                // A partial batch says nothing about how much more could have been done.
                return;
            }

            double next = Math.Max(BatchSize / 2.0, Math.Min(BatchSize * 2.0, wanted));
            BatchSize = (int)Math.Max(1, Math.Min(maximumBatchSize, next));
        }
    }
}
