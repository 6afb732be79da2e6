/*
 * Wraps an SDK analysis object behind IAFAnalysis. Real gives back the original object, and
 * ToString is forwarded to it.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFAnalysis : IAFAnalysis
    {
        readonly OSIsoft.AF.Analysis.AFAnalysis real;

        public OSIsoft.AF.Analysis.AFAnalysis Real => real;

        public AFAnalysis(OSIsoft.AF.Analysis.AFAnalysis _real)
        {
            real = _real;
        }

        /// <summary>
        /// A null input gives null rather than a wrapper around null, so a wrapper made through
        /// this method always holds an object.
        /// </summary>
        public static AFAnalysis wrap(OSIsoft.AF.Analysis.AFAnalysis _real)
        {
            if (_real == null)
            {
                return null;
            }

            return new AFAnalysis(_real);
        }

        public override string ToString()
        {
            return real.ToString();
        }
    }
}
