/*
 * Wraps an SDK element template, exposing its name, ID and the underlying template, and lists the
 * elements made from it as interface wrappers. The constructor is private, so instances come only
 * from wrap, which turns null into null.
 */
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using OSIsoft.AF;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class AFElementTemplate : IAFElementTemplate
    {
        private readonly OSIsoft.AF.Asset.AFElementTemplate real;

        #region Static methods for wrapping standard OSI items 

        public static AFElementTemplate wrap(
            OSIsoft.AF.Asset.AFElementTemplate _real
        )
        {
            if (_real == null)
            {
                return null;
            }

            return new AFElementTemplate(_real);
        }

        #endregion

        public string Name => real.Name;

        public System.Guid ID => real.ID;

        private AFElementTemplate(OSIsoft.AF.Asset.AFElementTemplate _real)
        {
            real = _real;
        }

        public OSIsoft.AF.Asset.AFElementTemplate Real => real;

        /// <summary>
        /// The paging and sorting arguments go straight to the SDK, and the result is copied into a
        /// new list. An item that is a full AFElement becomes an AFElement wrapper, and any other
        /// base element becomes an AFBaseElement wrapper, so callers can tell them apart by runtime
        /// type.
        /// </summary>
        public IList<IAFBaseElement> FindInstantiatedElements(
            bool includeDerived,
            AFSortField sortField,
            AFSortOrder sortOrder,
            int startIndex,
            int maxCount,
            out int totalCount)
        {
            var afElements = this.Real.FindInstantiatedElements(
                     includeDerived,
                     sortField,
                     sortOrder,
                     startIndex,
                     maxCount,
                     out totalCount).Select(
                     x =>
                     {
                         var afElement = x as OSIsoft.AF.Asset.AFElement;
                         // The explicit cast to IAFBaseElement gives both branches of the
                         // conditional one common type.
                         return afElement != null ? (IAFBaseElement)AFElement.wrap(afElement) : AFBaseElement.wrap(x);
                     }).ToList();
            return afElements;
        }

        public override string ToString()
        {
            return real.ToString();
        }
    }
}
