using Telneria.Sdk.Model;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Link.Connector.WITSML.Wrapper;
using System.Collections.Generic;
using System;

namespace Telneria.Link.Connector.WITSML.Clients
{
    /// <summary>
    /// Enumerations are lazy; callers must enumerate to trigger server calls, and disposing the
    /// client releases the cancellation source.
    /// </summary>
    public interface IWitsmlClient : IDisposable
    {
        /// <summary>
        /// Connect to the WITSML server for the client.  If already connected, returns immediately.
        /// </summary>
        void Connect();

        /// <summary>
        /// Checks whether client is connected to the WITSML server.
        /// </summary>
        /// <returns>True if connected, otherwise false.</returns>
        bool IsConnected();

        /// <summary>
        /// Disconnects from the WITSML server.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Returns all WITSML wells from the client as an IEnumerable.
        /// Enumeration is lazy, fetching records from the server in batches as they are pulled.
        /// </summary>
        /// <param name="idOnly">Set to true if only need id field populated</param>
        /// <returns> IEnumerable of Wells</returns>
        IEnumerable<IWell> GetWells(bool idOnly = true);

        /// <summary>
        /// Returns a list of WITSML wellbores for a specified well as an IEnumerable for the client
        /// Enumeration is lazy, fetching records from the server in batches as they are pulled.
        /// </summary>
        /// <param name="well"> Well to retrieve wellbores for</param>
        /// <param name="idOnly"> Set to true if only need id field populated</param>
        /// <returns> IEnumerable of Wellbores</returns>
        IEnumerable<IWellbore> GetWellboresForWell(IWell well, bool idOnly = true);

        /// <summary>
        /// Returns a list of the IWitsmlLog objects associated with a WITSML well and wellbore as an IEnumerable for the client.
        /// </summary>
        /// <param name="well">IWell object for the well</param>
        /// <param name="wellbore">IWellbore object for the wellbore to get logs for</param>
        /// <param name="idOnly">Set to true if only need id field populated</param>
        /// <returns>IEnumerable of IWitsmlLog objects for the input well and wellbore</returns>
        IEnumerable<IWitsmlLog> GetLogsForWellbore(IWell well, IWellbore wellbore, bool idOnly = true);

        /// <summary>
        /// Returns Telneria Signal Inputs for all signal channels within a WITSML log
        /// </summary>
        /// <param name="well">The WITSML Well object</param>
        /// <param name="wellbore">The WITSML Wellbore object</param>
        /// <param name="log">The WITSML Log object</param>
        /// <param name="IndexLogsWithUnknownDirection">Determines whether logs with unknown direction should be indexed</param>
        /// <returns>IEnumerable of SignalWithIdInputV1 Objects</returns>
        IEnumerable<SignalWithIdInputV1> GetSignalInputsForLog(IWell well, IWellbore wellbore, IWitsmlLog log, bool IndexLogsWithUnknownDirection);

        /// <summary>
        /// Gets the the requested samples from the WITSML server for the Telneria
        /// connector framework.
        /// </summary>
        /// <param name="getSamplesParameters"></param>
        /// <returns></returns>
        IEnumerable<Sample> GetSamples(GetSamplesParameters getSamplesParameters);

        /// <summary>
        /// Cancel any current requests on this client to the WITSML server
        /// </summary>
        void Cancel();

    }
}
