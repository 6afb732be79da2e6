using OSIsoft.AF.Asset;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Utilities
{
    /// <summary>
    /// Extension form of <see cref="PIUtilities.GetAFElement"/> used by the wrappers.
    /// </summary>
    public static class AFElementExtensions
    {
        /// <summary>
        /// Wraps the SDK element; a null element gives null.
        /// </summary>
        public static IAFElement GetAFElement(this AFElement afElement)
        {
            return PIUtilities.GetAFElement(afElement);
        }
    }
}
