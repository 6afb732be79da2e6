using System.Collections.Generic;
using Telneria.Link.Connector.ExtcalcVBA.Util;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.ExtcalcVBA
{
    /// <summary>
    /// Marshals add-on calculation requests to a VBA runner and its results back into samples.
    /// </summary>
    public interface IExcelVBAExecutor
    {
        IEnumerable<Sample> RunAddOnCalculation(string moduleSuffix, IEnumerable<List<Sample>> alignedSignalsStream,
            AddOnCalcSignalDataType[] signalDataTypes, int numberOfSignals, int numberOfSamplesPerSignal);

        string RunComputeOutputMode(string moduleSuffix);

        List<ExcelVBAModule> FindMaybeTelneriaModules();

        void Destroy();

        bool Monitor();
    }
}
