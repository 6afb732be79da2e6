using System.Collections.Concurrent;

namespace Telneria.Utilities {
    /// <summary>
    /// A fixed-size, concurrent dictionary that overwrites values in FIFO order.
    /// Expected typical usage is single producer, single consumer.
    /// </summary>
    public class FixedSizeConcurrentDictionary<TKey, TValue> where TValue : class {
        private ConcurrentDictionary<TKey, TValue> dictionary;
        private ConcurrentQueue<TKey> keys;
        private readonly int capacity;

        /// <summary>
        /// FixedSizeConcurrentDictionary constructor
        /// </summary>
        public FixedSizeConcurrentDictionary(int capacity) {
            keys = new ConcurrentQueue<TKey>();
            this.capacity = capacity;
            // The concurrency level of 100 and the headroom over capacity reduce resizing while
            // Add briefly overshoots.
            dictionary = new ConcurrentDictionary<TKey, TValue>(100, capacity + 100);
        }

        /// <summary>
        /// Add a new key-value pair. Replaces the oldest-created value if at capacity. Overwrites a non-oldest
        /// value if the key already exists.
        /// </summary>
        public void Add(TKey key, TValue value) {
            // When the queue is empty but the count is still at capacity, this loop spins until
            // another thread lowers the count. A capacity of 0 or less never exits.
            while (dictionary.Count >= capacity) {
                if (keys.TryDequeue(out var keyToRemove)) {
                    dictionary.TryRemove(keyToRemove, out _);
                }
            }

            // Only new keys are queued, so an overwritten key keeps its original eviction
            // position.
            if (dictionary.TryAdd(key, value)) {
                keys.Enqueue(key);
            } else {
                dictionary[key] = value;
            }
        }

        /// <summary>
        /// Retrieve a value by key. If non-existent, returns null.
        /// </summary>
        public TValue this[TKey key] {
            get {
                return dictionary.TryGetValue(key, out var value) ? value : null;
            }
        }

        /// <summary>
        /// Remove all items
        /// </summary>
        public void Clear() {
            // The queue is replaced before the dictionary is cleared, so keys added in between by
            // another thread can be lost from the queue while still in the dictionary.
            keys = new ConcurrentQueue<TKey>();
            dictionary.Clear();
        }

        /// <summary>
        /// The number of keys in the dictionary
        /// </summary>
        public int Count {
            get {
                return dictionary.Count;
            }
        }
    }
}
