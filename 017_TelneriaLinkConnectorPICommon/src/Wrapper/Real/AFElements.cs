/*
 * Read-only indexed view over an SDK element collection. Count reads straight through, and
 * ElementAt converts the element at a position with GetAFElement on every call.
 */
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFElements : IAFElements
    {
        readonly OSIsoft.AF.Asset.AFElements real;

        public AFElements(OSIsoft.AF.Asset.AFElements _real)
        {
            real = _real;
        }

        public IAFElement ElementAt(int i)
        {
            return real.ElementAt(i).GetAFElement();
        }

        public int Count => real.Count;
    }
}
