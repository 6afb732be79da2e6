using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    /// <summary>
    /// List view over SDK change records. Reading by index, Count, Contains, CopyTo and enumeration work;
    /// every mutating member throws NotSupportedException.
    /// </summary>
    public class List_AFChangeInfo : IList<IAFChangeInfo>
    {
        private readonly IList<OSIsoft.AF.AFChangeInfo> real;

        public List_AFChangeInfo(IList<OSIsoft.AF.AFChangeInfo> _real)
        {
            real = _real;
        }

        #region IList<IAFChangeInfo> implementation

        public IAFChangeInfo this[int index]
        {
            // A new AFChangeInfo is built on each read, and a null item is wrapped rather than
            // returned as null.
            get => new AFChangeInfo(real[index]);
            // Writes the unwrapped SDK item into the underlying list, so value must not be null.
            set => real[index] = value.Real;
        }

        public int Count => real.Count;

        /// <summary>
        /// Even reading IsReadOnly throws, so generic code that checks it before writing will fail
        /// at that point.
        /// </summary>
        public bool IsReadOnly { get => throw new System.NotSupportedException(); }

        public void Add(IAFChangeInfo item)
        {
            throw new System.NotSupportedException();
        }

        public void Clear()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Compares the unwrapped SDK item, so equality follows the SDK type, not the wrapper.
        /// </summary>
        public bool Contains(IAFChangeInfo item)
        {
            return real.Contains(item.Real);
        }

        /// <summary>
        /// A read like enumeration (Mono's LINQ copies through it, e.g. Concat(...).ToList()).
        /// </summary>
        public void CopyTo(IAFChangeInfo[] array, int arrayIndex)
        {
            for (var i = 0; i < Count; i++)
                array[arrayIndex + i] = this[i];
        }

        /// <summary>
        /// Converts each item on access through EnumeratorConverter, so every read of Current
        /// builds a new wrapper.
        /// </summary>
        public IEnumerator<IAFChangeInfo> GetEnumerator()
        {
            return new EnumeratorConverter<OSIsoft.AF.AFChangeInfo, IAFChangeInfo>(real.GetEnumerator(),
                (real) => new AFChangeInfo(real));
        }

        public int IndexOf(IAFChangeInfo item)
        {
            throw new System.NotSupportedException();
        }

        public void Insert(int index, IAFChangeInfo item)
        {
            throw new System.NotSupportedException();
        }

        public bool Remove(IAFChangeInfo item)
        {
            throw new System.NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new System.NotSupportedException();
        }

        #endregion

        /// <summary>
        /// The non-generic enumerator yields raw SDK change records, not IAFChangeInfo wrappers.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return real.GetEnumerator();
        }

        /// <summary>
        /// Adapts one enumerator to another by running the factory on every read of Current;
        /// moving, resetting and disposing go straight to the inner enumerator.
        /// </summary>
        private class EnumeratorConverter<T1, T2> : IEnumerator<T2>
        {
            private readonly IEnumerator<T1> enumerator;

            /// <summary>
            /// Delegate that defines how to convert the real item into a wrapped item.
            /// When the caller invokes the <see ref="Current"> property, we just invoke
            /// this delegate to do the conversion.
            /// </summary>
            /// <param name="real"></param>
            /// <returns></returns>
            public delegate T2 FactoryDelegate(T1 real);

            private readonly FactoryDelegate factory;

            public EnumeratorConverter(IEnumerator<T1> enumerator, FactoryDelegate factory)
            {
                this.enumerator = enumerator;
                this.factory = factory;
            }

            public T2 Current => factory(enumerator.Current);

            object System.Collections.IEnumerator.Current => factory(enumerator.Current);

            public void Dispose()
            {
                enumerator.Dispose();
            }

            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }

            public void Reset()
            {
                enumerator.Reset();
            }
        }
    }

}
