/*
 * Packs aligned signal samples into object arrays for an IExcelVBARunner and turns the runner's
 * output back into timestamped samples. Every runner call is made under one static lock shared by
 * all executor instances, so at most one Excel call runs at a time in the process. Monitor always
 * reports healthy.
 */
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.ExtcalcVBA.Util;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.ExtcalcVBA
{
    public class ExcelVBAExecutor : IExcelVBAExecutor
    {
        readonly IExcelVBARunner excelRunner;
        static readonly object staticLock = new object();

        public ExcelVBAExecutor(IExcelVBARunner excelRunner)
        {
            this.excelRunner = excelRunner;
        }

        public IEnumerable<Sample> RunAddOnCalculation(string moduleSuffix,
            IEnumerable<List<Sample>> alignedSignalsStream,
            AddOnCalcSignalDataType[] signalDataTypes, int numberOfSignals, int numberOfSamplesPerSignal)
        {
            // Each signal's data type is sent as its enum name, one object per signal.
            var signalDataTypesAsStringList = signalDataTypes.Select(s => (object)s.ToString()).ToArray();
            var timestamps = new object[numberOfSamplesPerSignal];
            var samples = new object[numberOfSamplesPerSignal];
            var sampleSequenceNumber = 0;
            // Each aligned row fills one slot. Its timestamp comes from the first signal's key,
            // and its values become an object[] with one entry per signal. For example, two
            // signals over three rows give timestamps[3] and samples[3], each slot holding an
            // object[2].
            foreach (var alignedSample in alignedSignalsStream)
            {
                timestamps[sampleSequenceNumber] = alignedSample[0].Key.Timestamp;
                samples[sampleSequenceNumber] = alignedSample.Select((sample) => sample.Value).ToArray();
                sampleSequenceNumber++;
            }

            object[] outputResults = null;
            lock (staticLock)
            {
                outputResults = excelRunner.RunAddOnCalculation(moduleSuffix, timestamps, samples,
                    signalDataTypesAsStringList, numberOfSignals);
            }

            var result = new List<Sample>(numberOfSamplesPerSignal);
            // Expects Excel to return at least one result per row read. Only the rows actually
            // read from the stream produce output samples.
            for (var i = 0; i < sampleSequenceNumber; i++)
            {
                // The cast unboxes the long timestamp stored above, and output i is paired with
                // input row i's time.
                result.Add(new Sample(new TimeInstant((long)timestamps[i]), outputResults[i]));
            }

            return result;
        }

        public string RunComputeOutputMode(string moduleSuffix)
        {
            string result = null;
            lock (staticLock)
            {
                result = excelRunner.RunComputeOutputMode(moduleSuffix);
            }

            return result;
        }

        public List<ExcelVBAModule> FindMaybeTelneriaModules()
        {
            List<ExcelVBAModule> customModules = null;
            lock (staticLock)
            {
                customModules = excelRunner.FindFilteredVBAModules();
            }

            return customModules;
        }

        public void Destroy()
        {
            lock (staticLock)
            {
                excelRunner.Destroy();
            }
        }

        public bool Monitor()
        {
            return true;
        }
    }
}
