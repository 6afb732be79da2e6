using System.Collections.Generic;

namespace Telneria.Link.Connector.ExtcalcVBA.Util
{
    /// <summary>
    /// Runs the VBA functions of one workbook's Telneria modules through Excel.
    /// </summary>
    public interface IExcelVBARunner
    {
        object[] RunAddOnCalculation(string moduleSuffix, object[] keys, object[] signals, object[] signalDataTypes,
            int numberOfSignals);

        string RunComputeOutputMode(string moduleSuffix);

        List<ExcelVBAModule> FindFilteredVBAModules();

        void Destroy();
    }
}
