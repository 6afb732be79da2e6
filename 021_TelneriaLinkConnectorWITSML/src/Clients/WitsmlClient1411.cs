using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using log4net;
using Telneria.Link.Connector.WITSML.Config;
using Telneria.Link.Connector.WITSML.Wrapper;
using Telneria.Sdk.Model;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.WITSML.Clients
{
    public class WitsmlClient1411 : IWitsmlClient, IDisposable
    {
        /// <summary>
        /// Every query element is built in this namespace, and the same value is written as the
        /// default xmlns attribute on each query root.
        /// </summary>
        private static readonly XNamespace wits = XNamespace.Get( "http://www.witsml.org/schemas/1series" );

        private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        /// <summary>
        /// Every server call and every XML-to-object conversion goes through this store interface;
        /// it comes from the caller and is never disposed here.
        /// </summary>
        private IWmls wmls;

        private string datasourceId;

        public WitsmlClient1411( IWmls wmls, WITSMLConnectionConfigV1 config )
        {
            this.wmls         = wmls;
            this.datasourceId = config.Id;
        }

        private string getVersion()
        {
            return wmls.WMLS_GetVersion();
        }

        private bool hasRequiredCapabilities( out string errMsg )
        {
            errMsg = null;
            string capabilitesReceived, suppMsgOut;
            var options = "dataVersion=1.4.1.1";
            wmls.WMLS_GetCap( options, out capabilitesReceived, out suppMsgOut );
            var capResult = wmls.XmlToObject<Energistics.DataAccess.WITSML141.CapServers>( capabilitesReceived );

            // do we have the required log capabilaties
            // capabilities should have GetFromStore method in 141
            if ( capResult.CapServer.Function.Exists( f => f.Name == "WMLS_GetFromStore" ) )
            {
                // Find returns the first function named WMLS_GetFromStore; objects listed before
                // "log" are each logged at debug level, and the comparison is case-sensitive.
                foreach ( var obj in capResult.CapServer.Function.Find( f => f.Name == "WMLS_GetFromStore" ).DataObject )
                {
                    if ( obj.Value == "log" )
                    {
                        return true;
                    }

                    log.Debug( "Server at URL " + wmls.Url + " has capability: " + obj.Value );
                }
            }
            else
            {
                log.Warn( "WITSML server at URL " + wmls.Url + " does not have GetFromStore capability." );
            }

            return false;
        }

        public void Connect()
        {
            var version = getVersion();
            string capabilitiesError = null;

            if ( !version.Contains( "1.4.1.1" ) )
            {
                throw new ArgumentException( "WITSML server at URL " + wmls.Url + " did not return a version string containing 1.4.1.1" );
            }

            if ( !hasRequiredCapabilities( out capabilitiesError ) )
            {
                throw new ArgumentException( "Capabilities check failed for WITSML server at URL " + wmls.Url +
                                             " with error message: " + (capabilitiesError ?? "[NONE]") +
                                             ".  Server must have log capability for WMLS_GetFromStore" );
            }

            log.Info( "WITSML 1.4.1.1 connection to server at URL " + wmls.Url + " established" );
        }

        public void Disconnect()
        {
        }

        /// <summary>
        /// Treats any exception from the version call as disconnected; the returned version text
        /// itself is not inspected.
        /// </summary>
        public bool IsConnected()
        {
            try
            {
                var wmlsVersion = getVersion();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Iterator: the store is queried only when enumeration starts, not when this method is
        /// called. The empty uid attribute acts as a selection template that asks for every well.
        /// </summary>
        public IEnumerable<IWell> GetWells( bool idOnly = true )
        {
            XElement queryIn = new XElement( wits + "wells",
                new XAttribute( "xmlns", wits ),
                new XAttribute( "version", "1.4.1.1" ),
                new XElement( wits + "well", new XAttribute( "uid", "" ) ) );

            // "id-only" asks the server for identifying fields only; "all" asks for full well
            // objects.
            string optionsIn    = idOnly ? "returnElements=id-only" : "returnElements=all";
            int    returnCode   = wmls.WMLS_GetFromStore( "well", queryIn.ToString(), optionsIn, null, out var xmlOut, out var suppMsgOut );
            // A negative return code is logged and ends the sequence empty, while any positive
            // code other than 1 throws. A truncated result (code 2) therefore surfaces as an
            // exception here rather than as partial data.
            if ( returnCode < 0 )
            {
                log.Error( "Failed to get wells for server due to exception: " + (suppMsgOut ?? "UNKNOWN") );
                yield break;
            }

            if ( returnCode != 1)
            {
                throw new Exception( $"Positive return code {returnCode} was not expected when querying " +
                                     "for all wells" );
            }

            var wells = wmls.XmlToObject<Energistics.DataAccess.WITSML141.WellList>( xmlOut );
            foreach ( var well in wells.Well )
            {
                // Wells with a blank uid are dropped, because the uid is what later wellbore and
                // log queries filter on.
                if ( string.IsNullOrWhiteSpace( well.Uid ) )
                {
                    log.Warn( "Well with Name " + well.Name + " has no Uid; skipping." );
                    continue;
                }

                yield return new Well141( well );
            }
        }

        /// <summary>
        /// Same query and return-code handling as GetWells, with the wellbore template restricted
        /// to the given well's uid and asking for every wellbore uid under it.
        /// </summary>
        public IEnumerable<IWellbore> GetWellboresForWell( IWell well, bool idOnly = true )
        {
            XElement queryIn = new XElement( wits + "wellbores",
                new XAttribute( "xmlns", wits ),
                new XAttribute( "version", "1.4.1.1" ),
                new XElement( wits + "wellbore",
                    new XAttribute( "uidWell", well.Uid ),
                    new XAttribute( "uid", "" ) ) );

            string optionsIn = idOnly ? "returnElements=id-only" : "returnElements=all";
            var    objTypeIn = "wellbore";

            int returnCode = wmls.WMLS_GetFromStore( objTypeIn, queryIn.ToString(), optionsIn, null, out var xmlOut, out var suppMsgOut );
            if ( returnCode < 0 )
            {
                log.Error( "Failed to get wellbores for well with uid " + well.Uid + " due to exception: " + (suppMsgOut ?? "UNKNOWN") );
                yield break;
            }

            if ( returnCode != 1 )
            {
                throw new Exception( $"Positive return code {returnCode} was not expected when querying " +
                                     "well with uid " + well.Uid );
            }

            var wellbores = wmls.XmlToObject<Energistics.DataAccess.WITSML141.WellboreList>( xmlOut );
            foreach ( var wellbore in wellbores.Wellbore )
            {
                if ( string.IsNullOrWhiteSpace( wellbore.Uid ) )
                {
                    log.Warn( "Wellbore with Name " + wellbore.Name + " has no Uid; skipping." );
                    continue;
                }

                yield return new Wellbore141( well, wellbore );
            }
        }

        /// <summary>
        /// The log template carries only uidWell and uidWellbore and no uid attribute, and asks for
        /// every log in that wellbore; the return codes are handled as in the other Get methods.
        /// </summary>
        public IEnumerable<IWitsmlLog> GetLogsForWellbore( IWell well, IWellbore wellbore, bool idOnly = true )
        {
            XElement queryIn = new XElement( wits + "logs",
                new XAttribute( "xmlns", wits ),
                new XAttribute( "version", "1.4.1.1" ),
                new XElement( wits + "log",
                    new XAttribute( "uidWell", well.Uid ),
                    new XAttribute( "uidWellbore", wellbore.Uid ) ) );

            string optionsIn = idOnly ? "returnElements=id-only" : "returnElements=all";
            var    objTypeIn = "log";

            int returnCode = wmls.WMLS_GetFromStore( objTypeIn, queryIn.ToString(), optionsIn, null, out var xmlOut, out var suppMsgOut );
            if ( returnCode < 0 )
            {
                log.Error( "Failed to get logs for wellbore with uid " + wellbore.Uid + " in well with uid " + well.Uid + " due to exception: " + (suppMsgOut ?? "UNKNOWN") );
                yield break;
            }

            if ( returnCode != 1 )
            {
                throw new Exception( $"Positive return code {returnCode} was not expected when querying " +
                                     "wellbore with uid " + wellbore.Uid + " in well with uid " + well.Uid );
            }

            var logs = wmls.XmlToObject<Energistics.DataAccess.WITSML141.LogList>( xmlOut );
            foreach ( var logObject in logs.Log )
            {
                if ( string.IsNullOrWhiteSpace( logObject.Uid ) )
                {
                    log.Warn( "Wellbore with Name " + wellbore.Name + " has no Uid; skipping." );
                    continue;
                }

                yield return new Log141( well, wellbore, logObject );
            }
        }

        /// <summary>
        /// Queries a single log's header and turns each data curve into a signal input. Unlike the
        /// Get iterators, the query runs when this method is called, but the per-curve projection
        /// is deferred until the result is enumerated.
        /// </summary>
        public IEnumerable<SignalWithIdInputV1> GetSignalInputsForLog( IWell well, IWellbore wellbore, IWitsmlLog witsmlLog, bool IndexLogsWithUnknownDirection )
        {
            XElement queryIn = new XElement( wits + "logs",
                new XAttribute( "xmlns", wits ),
                new XAttribute( "version", "1.4.1.1" ),
                new XElement( wits + "log",
                    new XAttribute( "uidWell", well.Uid ),
                    new XAttribute( "uidWellbore", wellbore.Uid ),
                    new XAttribute( "uid", witsmlLog.Uid ) ) );

            // header-only returns the log's metadata and curve list without data rows.
            string optionsIn = "returnElements=header-only";
            var    objTypeIn = "log";

            int returnCode = wmls.WMLS_GetFromStore( objTypeIn, queryIn.ToString(), optionsIn, null, out var xmlOut, out var suppMsgOut );
            // A negative return code yields an empty list instead of throwing; positive codes are
            // not checked before parsing.
            if ( returnCode < 0 )
            {
                log.Error( "Failed to get log header data for uidWell, uidWellbore, uidLog" + well.Uid + " " + wellbore.Uid + " " + witsmlLog.Uid + " due to exception: " + (suppMsgOut ?? "UNKNOWN") );
                return new List<SignalWithIdInputV1>();
            }

            var logs = wmls.XmlToObject<Energistics.DataAccess.WITSML141.LogList>( xmlOut );

            //only make signals if it's a time-indexed log
            bool logIsIncreasing = logs.Log[0].Direction != Energistics.DataAccess.WITSML141.ReferenceData.LogIndexDirection.decreasing && (IndexLogsWithUnknownDirection || logs.Log[0].Direction == Energistics.DataAccess.WITSML141.ReferenceData.LogIndexDirection.increasing);

            // Only increasing, datetime-indexed logs produce signals; depth-indexed or decreasing
            // logs return an empty list.
            if ( logs.Log[0].IndexType != Energistics.DataAccess.WITSML141.ReferenceData.LogIndexType.datetime || !logIsIncreasing )
            {
                return new List<SignalWithIdInputV1>();
            }

            // skip the first curve, which is the index.
            return logs.Log[0].LogCurveInfo.Skip( 1 ).Select( ci =>
            {
                var input = new SignalWithIdInputV1();
                input.Name                  = ci.Mnemonic.Value;
                input.Description           = ci.CurveDescription;
                input.ValueUnitOfMeasure    = Utilities.WitsmlUtilities.UnitOfMeasureFor( ci );
                input.InterpolationMethod   = Utilities.WitsmlUtilities.InterpolationFor( ci );
                // Example: well "W1", wellbore "B2", log "L3", mnemonic "GR" gives DataId
                // "W1___B2___L3___GR", which GetSamples splits back apart.
                input.DataId                = well.Uid + "___" + wellbore.Uid + "___" + witsmlLog.Uid + "___" + ci.Mnemonic.Value;
                input.AdditionalProperties  = Utilities.WitsmlUtilities.GetSignalMetadata( ci, well, wellbore, witsmlLog );

                return input;
            } );
        }

        /// <summary>
        /// Iterator that streams one Sample per data row for a single curve over the expanded time
        /// range, requerying with a later start time while the server reports truncation with
        /// return code 2. lastKey persists across requeries, so the keys it yields are strictly
        /// increasing.
        /// </summary>
        public IEnumerable<Sample> GetSamples( GetSamplesParameters getSamplesParameters )
        {
            // deconstruct data ID
            List<string> splitStr = getSamplesParameters.DataId.Split(new[] { "___" }, StringSplitOptions.None).ToList();
            // The four parts are taken counting back from the end of the split, so the mnemonic is
            // always the last segment.
            string       uidWell      = splitStr[splitStr.Count-4];
            string       uidWellbore    = splitStr[splitStr.Count-3];
            string       uidLog   = splitStr[splitStr.Count-2];
            string       mnemonic = splitStr[splitStr.Count -1 ];

            // Times are sent as ISO 8601 round-trip text, independent of the current culture.
            var startTime = getSamplesParameters.ExpandedStartTime.ToDateTimeRoundDownTo100ns().ToString( "o" );
            // Both bounds pass through ToDateTimeRoundDownTo100ns before formatting; the end bound
            // stays fixed for every requery.
            var endTime   = getSamplesParameters.ExpandedEndTime.ToDateTimeRoundDownTo100ns().ToString( "o" );

            TimeInstant lastKey = null;
            while (true)
            {
                // Asking for only this mnemonic in mnemonicList makes each returned row hold the
                // index value followed by this curve's value.
                XElement queryIn = new XElement( wits + "logs",
                    new XAttribute( "xmlns", wits ),
                    new XAttribute( "version", "1.4.1.1" ),
                    new XElement( wits + "log",
                        new XAttribute( "uidWell", uidWell ),
                        new XAttribute( "uidWellbore", uidWellbore ),
                        new XAttribute( "uid", uidLog ),
                        new XElement( wits + "startDateTimeIndex", startTime ),
                        new XElement( wits + "endDateTimeIndex", endTime ),
                        new XElement( wits + "logData",
                            new XElement( wits + "mnemonicList", mnemonic ) ) ) );

                string optionsIn    = "returnElements=all";
                string objTypeIn    = "log";
                
                // Returns 1 if enough nodes found
                //         2 If too many nodes are requested & the last node returned can be used for further np-slabbing.
                int returnCode = wmls.WMLS_GetFromStore( objTypeIn, queryIn.ToString(), optionsIn, null, out var xmlOut, out var suppMsgOut );
                // Unlike the Get methods, a negative code here throws, so a partly enumerated
                // sample stream can fail midway.
                if ( returnCode < 0 )
                {
                    throw new Exception( "Failed to query data for uidWell, uidWellbore, uidLog, mnemonic " + uidWell + ", " + uidWellbore +
                                         ", " + uidLog + ", " + mnemonic + " due to exception: " + (suppMsgOut ?? "UNKNOWN") );
                }

                var logs = wmls.XmlToObject<Energistics.DataAccess.WITSML141.LogList>( xmlOut );

                // check we have one log and log data
                List<string> mnemonics;
                // Anything other than exactly one log with exactly one logData block is taken as
                // "no rows in range" and ends enumeration without error.
                if ( logs.Log.Count == 1 && logs.Log[0].LogData.Count == 1 )
                {
                    mnemonics = logs.Log[0].LogData[0].MnemonicList.Split( ',' ).ToList();
                }
                else
                {
                    log.Info( "WMLS_GetFromStore returned no log data over time range " + startTime + " - " +
                              endTime +
                              "; this typically happens when there are no rows with node-index values within the time range requested." );
                    break;
                }

                // Expects exactly two columns, the index and the requested curve, compared
                // case-insensitively; for example "TIME,gr" passes for mnemonic "GR".
                if ( mnemonics.Count != 2 || mnemonics[1].ToLower() != mnemonic.ToLower() )
                {
                    throw new Exception( "Unexpected mnemonicList " + string.Join( ",", mnemonics ) +
                                         " returned by query" );
                }

                // get data type so we can cast data into correct type
                var logDataType = logs.Log[0].LogCurveInfo.Find( lci => lci.Mnemonic.Value == mnemonic ).TypeLogData;

                string timestamp = null;
                bool newRows = false;
                // Each row is comma-separated text; column 0 is the timestamp and column 1 the
                // curve value, and timestamp keeps the last row's text for the requery below.
                foreach ( var row in logs.Log[0].LogData[0].Data )
                {
                    timestamp = row.Split( ',' )[0];
                    string value = row.Split( ',' )[1];
                    var key = new TimeInstant( DateTime.Parse( timestamp ) );
                    // Rows at or before the last yielded instant are skipped. Example: a page
                    // ending at 10:00:05 leads to a requery starting at 10:00:05, and that first
                    // repeated row is dropped.
                    if ( lastKey != null && key.CompareTo( lastKey ) <= 0 )
                    {
                        continue;
                    }
                    lastKey = key;
                    newRows = true;
                    yield return new Sample()
                    {
                        Key   = key,
                        Value = parseValue( value, logDataType )
                    };
                }

                // Return code 2 means the server truncated the result; the loop restarts from the
                // last timestamp seen, and rows at or before the last yielded instant are skipped.
                // A truncated response with no new rows cannot advance the range and ends in an
                // exception.
                if ( returnCode == 2 )
                {
                    if ( !newRows )
                    {
                        throw new Exception( "Server returned a return code of 2 without any new data-nodes after " + startTime );
                    }
                    // too much data returned, requery with updated range
                    // use the last returned timestamp as start of range to requery
                    startTime = timestamp;
                    // startTime now holds the server's own timestamp text from the last row, not
                    // the "o"-formatted value used for the first query.
                    log.Info( "Server returned a return code of 2, which means some data-nodes were not returned; requerying with updated start time " + startTime );
                }
                else if ( returnCode == 1 )
                {
                    break;
                }
                else
                {
                    // Any positive code other than 1 or 2 stops the stream with an exception after
                    // the rows already yielded.
                    throw new Exception( $"Expected positive return code of 1 or 2 but received {returnCode}.");
                }
                timestamp = null;
            }
        }

        /// <summary>
        /// Converts one row value according to the curve's declared data type. Text, date and
        /// boolean types stay as strings; integer kinds become Int64 and double or real become
        /// Double through Convert, which throws on text that is not numeric. Any other type falls
        /// through to the raw string. Example: "42" with long gives 42L, and "3.5" with real gives
        /// 3.5.
        /// </summary>
        private object parseValue( string value, Energistics.DataAccess.WITSML141.ReferenceData.LogDataType? type )
        {
            if ( type == null )
            {
                return value;
            }

            switch ( type )
            {
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.@string:
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.dateTime:
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.boolean:
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.datetime:
                    return value;
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.integer:
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.@int:
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.@long:
                    return Convert.ToInt64( value );
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.@double:
                case Energistics.DataAccess.WITSML141.ReferenceData.LogDataType.real:
                    return Convert.ToDouble( value );
            }

            return value;
        }

        /// <summary>
        /// Does nothing; a running GetSamples loop does not check for cancellation and ends only on
        /// its own exit conditions or an exception.
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// Releases nothing, since the class holds no disposable state of its own and does not
        /// dispose the injected store interface.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
