/*
 * Wraps an OSIsoft data reference. It forwards its name, description and ID, and wraps its PI
 * point and unit of measure when they are present.
 */
using System;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFDataReference : IAFDataReference
    {
        readonly OSIsoft.AF.Asset.AFDataReference real;


        public AFDataReference(OSIsoft.AF.Asset.AFDataReference _real)
        {
            this.real = _real;

        } // constructor


        public string Name => this.real.Name;

        public string Description => this.real.Description;

        public OSIsoft.AF.Asset.AFDataReference Real => this.real;
        public Guid ID => this.real.ID;

        /// <summary>
        /// PIPoint and UOM both map a missing underlying value to null instead of wrapping it.
        /// </summary>
        public IPIPoint PIPoint => this.real.PIPoint != null ? PIUtilities.GetPIPoint(this.real.PIPoint) : null;
        public IUOM UOM => this.real.UOM != null ? new UOM(this.real.UOM) : null;
    } // class AFDataReference
} // wrapper namespace
