using System;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// One sample of a signal: a key (time) and a value, which is null for a bad sample. Two
    /// samples are equal when their keys and values are equal, so samples can key a dictionary.
    /// </summary>
    public class Sample
    {
        public Sample()
        {
        }

        public Sample(TimeInstant key, object value)
        {
            Key = key;
            Value = value;
        }

        public TimeInstant Key { get; set; }
        public object Value { get; set; }

        public override bool Equals(object obj)
        {
            return obj is Sample other && Equals(Key, other.Key) && Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Key?.GetHashCode() ?? 0) * 397) ^ (Value?.GetHashCode() ?? 0);
            }
        }

        public override string ToString()
        {
            return String.Format("{0} = {1}", Key, Value ?? "null");
        }
    }
}
