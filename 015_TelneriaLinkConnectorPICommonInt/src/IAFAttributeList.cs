/*
 * Wraps an AF SDK AFAttributeList and returns a collection of wrapped PI points for it.
 */
using System.Collections.Generic;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFAttributeList : IAFObject
    {
        AFAttributeList Real { get; }

        ICollection<IPIPoint> GetPIPointValues();
    }
}
