/*
 * Describes an attribute's data reference by name, description and ID, along with its wrapped PI
 * point and unit of measure.
 */
using System;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFDataReference
    {
        string Name { get; }

        string Description { get; }

        AFDataReference Real { get; }

        Guid ID { get; }

        IPIPoint PIPoint { get; }

        IUOM UOM { get; }
    }
}
