/*
 * Wraps OSIsoft attribute data. It exposes the raw object through Real and offers a
 * recorded-values query that fills in one argument itself.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFData : IAFData
    {
        readonly OSIsoft.AF.Data.AFData real;


        public AFData(OSIsoft.AF.Data.AFData _real)
        {
            this.real = _real;

        } // constructor

        public OSIsoft.AF.Data.AFData Real => this.real;

        public OSIsoft.AF.Asset.AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues, int maxCount)
        {
            // Null is passed for the desired unit of measure, so no unit conversion is requested.
            // The other arguments are passed through unchanged.
            return this.real.RecordedValues(timeRange, boundaryType, null, filterExpression, includeFilteredValues, maxCount);

        } // method RecordedValues

        private static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();
    } // class AFData
} // wrapper namespace
