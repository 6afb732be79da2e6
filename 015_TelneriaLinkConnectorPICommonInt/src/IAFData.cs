/*
 * Wraps AF SDK AFData and reads recorded values over a time range, with boundary handling, an
 * optional filter expression and a maximum count.
 */
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFData
    {
        AFData Real { get; }

        OSIsoft.AF.Asset.AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression,
            bool includeFilteredValues, int maxCount);
    }
}
