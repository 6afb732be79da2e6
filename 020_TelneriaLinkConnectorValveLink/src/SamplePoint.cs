/*
 * One time-series sample: a nanosecond timestamp since epoch and its value.
 */
namespace Telneria.Link.Connector.ValveLink
{
    public class SamplePoint
    {
        public long nsSinceEpoch { get; set; }
        public object value { get; set; }
        public SamplePoint()
        {
        }
    }
}
