/*
 * Holds an SDK plug-in behind IAFPlugIn, giving back the original through Real and its text
 * through ToString. Unlike most wrappers here it has no wrap factory, so callers use the
 * constructor.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class AFPlugIn : IAFPlugIn
    {
        private readonly OSIsoft.AF.AFPlugIn real;

        public AFPlugIn(OSIsoft.AF.AFPlugIn _real)
        {
            real = _real;
        }

        public OSIsoft.AF.AFPlugIn Real => real;

        public override string ToString()
        {
            return real.ToString();
        }
    }
}
