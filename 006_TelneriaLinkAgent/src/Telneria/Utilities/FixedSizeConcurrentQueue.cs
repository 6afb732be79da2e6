/*
 * Wraps a concurrent queue so that adding past a size limit discards the oldest items and raises a
 * flag, which a reader polls and resets to learn that items were lost.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Telneria.Utilities
{
    /// <summary>
    /// A concurrent queue which holds a maximum number of items.
    /// </summary>
    public class FixedSizeConcurrentQueue<T> : IEnumerable<T>
    {
        private readonly ConcurrentQueue<T> queue = new ConcurrentQueue<T>();
        private volatile bool overflow;

        public FixedSizeConcurrentQueue(int fixedSize)
        {
            FixedSize = fixedSize;
        }

        public int FixedSize { get; }

        public void Enqueue(T item)
        {
            queue.Enqueue(item);
            // Trimming comes after the add, so with FixedSize 3 a fourth item is stored first and
            // then the oldest is dequeued, leaving three.
            while (queue.Count > FixedSize)
            {
                // The flag stays set until the next GetAndClearOverflowFlag call.
                overflow = true;
                queue.TryDequeue(out _);
            }
        }

        public bool TryDequeue(out T result)
        {
            return queue.TryDequeue(out result);
        }

        public bool GetAndClearOverflowFlag()
        {
            // The flag is read before it is cleared, so the caller learns about any overflow since
            // the previous call.
            var overflow = this.overflow;
            this.overflow = false;
            return overflow;
        }


        public int Count
        {
            get { return queue.Count; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return queue.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return queue.GetEnumerator();
        }
    }
}
