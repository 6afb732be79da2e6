/*
 * Validator configured through chained calls, since each setter returns the validator itself;
 * DoValidate and IsValid come after configuration.
 */
using System;
using System.Collections.Generic;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Interfaces
{
    public interface IAddOnCalculationValidator
    {
        IAddOnCalculationValidator SetAlignedSignalsStreamComplete(IEnumerable<List<Sample>> alignedSignalsStreamComplete);
        /// <summary>
        /// The caller takes an int and a sample-list stream and returns computed samples.
        /// </summary>
        IAddOnCalculationValidator SetSignalFragmentScriptCaller(Func<int, IEnumerable<List<Sample>>, IEnumerable<Sample>> signalFragmentScriptCaller);
        IAddOnCalculationValidator SetScriptName(string scriptName);
        IAddOnCalculationValidator SetWindowSize(long? windowSize);
        int GetMinimumNumberOfSamples();
        void DoValidate();
        bool IsValid();
    }
}
