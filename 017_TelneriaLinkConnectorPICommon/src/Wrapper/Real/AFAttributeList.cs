/*
 * Wraps an OSIsoft AFAttributeList so that the PI points behind all its attributes can be looked
 * up in one call and returned as IPIPoint wrappers.
 */
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFAttributeList : IAFAttributeList
    {
        public OSIsoft.AF.Asset.AFAttributeList Real { get; }

        /// <summary>
        /// Leaves Real null. GetPIPointValues needs an instance built with the other constructor.
        /// </summary>
        public AFAttributeList() { } // constructor

        public AFAttributeList(OSIsoft.AF.Asset.AFAttributeList attributeList)
        {
            Real = attributeList;
        } // constructor

        public ICollection<IPIPoint> GetPIPointValues()
        {
            // Only the Results dictionary is read, so attributes whose point lookup ended in an
            // error add nothing to the list.
            var enumerable = Real.GetPIPoint().Results.Values.ToList();
            var list = new List<IPIPoint>();
            foreach (var pt in enumerable)
            {
                list.Add(PIUtilities.GetPIPoint(pt));
            }
            return list;
        } // method GetPIPointValues

    } // class AFAttributeList : IAFAttributeList
} // wrapper namespace
