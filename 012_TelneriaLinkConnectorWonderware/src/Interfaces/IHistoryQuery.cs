using System;
using ArchestrA;

namespace Telneria.Link.Connector.Wonderware.Interfaces
{
    /// <summary>
    /// This wraps the Archestra HistoryQuery interface to facilitate testing.
    /// </summary>
    /// <remarks>
    /// The motivation for this interface is to not be tightly coupled to the Archestra API as
    /// a concrete implementation to make the rest of the application easier to unit test.
    /// </remarks>
    public interface IHistoryQuery
    {
        /// <summary>
        /// Quality flag of the sample.
        /// </summary>
        ushort OpcQuality { get; }

        /// <summary>
        /// Quality detail flag of the sample.
        /// </summary>
        uint QualityDetail { get; }

        /// <summary>
        /// Numeric representation (double) of the sample.
        /// </summary>
        double SampleValue { get; }

        /// <summary>
        /// The timestamp of the sample.
        /// </summary>
        DateTime SampleEndDateTime { get; }

        /// <summary>
        /// The string representation of the sample value.
        /// </summary>
        string SampleStringValue { get; }

        /// <summary>
        /// Make a request to the Archestra server to start a history query with the provided arguments.
        /// </summary>
        /// <param name="queryArgs">The query arguments.</param>
        /// <param name="historianError">Nested archestra error code.</param>
        /// <returns>Whether or not the request was successful.</returns>
        bool StartQuery(HistoryQueryArgs queryArgs, out HistorianAccessError historianError);

        /// <summary>
        /// Move the request to the next sample.
        /// </summary>
        /// <param name="historianError">Nested archestra error code.</param>
        /// <returns>Whether or not the request was successful.</returns>
        bool MoveNext(out HistorianAccessError historianError);

        /// <summary>
        /// Finish the query execution.
        /// </summary>
        /// <param name="historianError">Nested archestra error code.</param>
        /// <returns>Whether or not the request was successful.</returns>
        bool EndQuery(out HistorianAccessError historianError);
    }
}
