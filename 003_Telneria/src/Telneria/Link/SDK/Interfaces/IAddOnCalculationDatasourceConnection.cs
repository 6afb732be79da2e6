/*
 * Contract for datasource connections that compute results for external calculation requests: a
 * script runs over a stream of aligned per-signal sample lists and yields computed samples.
 * Validation is exposed through NeedsValidation, CreateValidator and MarkAsValid, together with a
 * reader-writer lock that callers can use to coordinate access to it.
 */
using System.Collections.Generic;
using com.telneria.link.messages.connector.extcalc;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// This interface indicates that a datasource connection
    /// participates in the External Calculation Service.
    /// </summary>
    public interface IAddOnCalculationDatasourceConnection
    {
        IEnumerable<Sample> GetCalculatedResults(string script,
            IEnumerable<List<Sample>> alignedSignalsStream,
            AddOnCalcSignalDataType[] signalDataTypes,
            int numberOfSignals, int numberOfSamplesPerSignal, long? windowSize);

        void ValidateRequest(ExternalCalculationRequestMessage request);

        bool NeedsValidation();
        IAddOnCalculationValidator CreateValidator();

        void MarkAsValid();

        System.Threading.ReaderWriterLockSlim GetValidationLock();
    }
}
