/*
 * Datasource-side sink for exported samples, and the latest time it allows writing.
 */
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Export
{
    public interface IExportSamples
    {
        void PutSamples(PutSamplesParameters parameters);

        TimeInstant GetLatestAllowedWriteTime(string signalName);
    }
}
