/*
 * Implements the WITSML client over an ETP session. It opens and closes the wrapped connection,
 * walks wells, wellbores and logs through resource-listing iterators, turns the channels of
 * time-indexed logs into signal inputs, and streams channel data back as samples. Every listing
 * and data method is a lazy iterator, so server requests go out only as the caller enumerates, and
 * each inner iterator is disposed when enumeration ends or stops early. Log objects are fetched
 * whole and decoded from gzip or plain UTF-8 XML before use. One cancellation source is shared by
 * all requests of the instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Telneria.Link.Connector.WITSML.Wrapper;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using log4net;
using System.Reflection;
using System.Linq;
using Energistics.DataAccess.WITSML200.ReferenceData;
using Telneria.Link.Connector.WITSML.Utilities;
using Energistics.Datatypes;
using Energistics.Datatypes.ChannelData;
using Energistics.Datatypes.Object;
using Energistics.DataAccess.WITSML200;
using Energistics.Protocol.ChannelStreaming;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.Connector.WITSML.Config;
using Energistics.Protocol.Discovery;
using Energistics.Protocol.Store;
using ChannelRange = Energistics.Datatypes.ChannelData.ChannelRange;


namespace Telneria.Link.Connector.WITSML.Clients
{
    /// <summary>
    /// Represents a WITSML client that is connected to an ETP server
    /// </summary>
    public class WitsmlClient200 : IWitsmlClient
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IEtpClient etpClient;
        private string datasourceId;
        /// <summary>
        /// Null means no cap is configured, in which case the caller's sample limit is used as is.
        /// </summary>
        private int? maxDataItems;
        private TimeSpan indexingRequestTimeout;
        private TimeSpan getSamplesRequestTimeout;
        /// <summary>
        /// Shared by every iterator this instance creates, so one Cancel reaches all of them; a
        /// cancelled source stays cancelled, so later calls receive an already-cancelled token.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        public WitsmlClient200(IEtpClient etpClient, WITSMLConnectionConfigV1 config)
        {
            this.etpClient = etpClient;
            maxDataItems = config.EtpMaxDataItems;
            indexingRequestTimeout = WitsmlUtilities.EtpRequestTimeout(config.EtpGetResourcesRequestTimeout);
            getSamplesRequestTimeout = WitsmlUtilities.EtpRequestTimeout(config.EtpChannelRangeRequestTimeout);
            datasourceId = config.Id;


            // Register the specific handlers you want to use
            this.etpClient.Register<IChannelStreamingConsumer, ChannelStreamingConsumerHandler>();
            // Handler types are registered in the constructor, so they are in place before Connect
            // opens the session.
            this.etpClient.Register<IStoreCustomer, StoreCustomerHandler>();
            this.etpClient.Register<IDiscoveryCustomer, DiscoveryCustomerHandler>();

            cancellationTokenSource = new CancellationTokenSource();
        }

        public void Connect()
        {
            if (etpClient.IsOpen)
            {
                return;
            }

            // Open may return before IsOpen reports true, so a false result here is only logged
            // and the real check happens after the wait below.
            etpClient.Open();

            if (!etpClient.IsOpen)
            {
                log.Warn("IsOpen is not true in Connect after Open() for client connecting to " + etpClient.ServerUri);
            }

            // Adding sleep since IsOpen doesn't update immediately after Open() is finished
            // according to our tests
            // (presumably Open() returns before the response from server is processed for some reason)
            Thread.Sleep(3000);
            // Throws only if the session is still not open after the wait, so a slow handshake
            // that finishes within that time still succeeds.
            if (!etpClient.IsOpen)
            {
                throw new Exception("WITSML 2.0.0 ETP client Connect() failed because IsOpen check failed for client connecting to " +
                    etpClient.ServerUri);
            }
        }

        public bool IsConnected()
        {
            var result = etpClient.IsOpen;
            if (!result)
            {
                log.Error("ETP Client returned false for IsOpen");
            }

            return result;
        }

        public void Disconnect()
        {
            // Only closes the ETP session; the cancellation source stays alive and is released by
            // Dispose.
            etpClient.Close("Disconnect called for Telneria WITSML connection with DatasourceId " + datasourceId);
        }

        public IEnumerable<IWell> GetWells(bool idOnly = true)
        {
            // Lists the top-level well collection; the returned Uri of each well becomes the base
            // for the wellbore query below.
            var wellUri = new EtpUri("eml://witsml20/well");
            using (var getResourcesIterator =
                new EtpGetResourcesIterator(wellUri, etpClient, indexingRequestTimeout, cancellationTokenSource.Token))
            {
                foreach (var wellResource in getResourcesIterator.Results)
                {
                    yield return new Well200(wellResource);
                }
            }
        }

        public IEnumerable<IWellbore> GetWellboresForWell(IWell well, bool idOnly = true)
        {
            // Child collections are addressed by appending to the parent's ETP URI, e.g. a well
            // URI followed by "/wellbore".
            var wellboreUri = new EtpUri(well.Uri + "/wellbore");
            using (var getResourcesIterator =
                new EtpGetResourcesIterator(wellboreUri, etpClient, indexingRequestTimeout, cancellationTokenSource.Token))
            {
                foreach (var wellboreResource in getResourcesIterator.Results)
                {
                    yield return new Wellbore200(wellboreResource);
                }
            }
        }

        public IEnumerable<IWitsmlLog> GetLogsForWellbore(IWell well, IWellbore wellbore, bool idOnly = true)
        {
            var logsUri = new EtpUri(wellbore.Uri + "/log");
            using (var getResourcesIterator =
                new EtpGetResourcesIterator(logsUri, etpClient, indexingRequestTimeout, cancellationTokenSource.Token))
            {
                foreach (var logResource in getResourcesIterator.Results)
                {
                    // One GetObject round trip per listed log, made before that log is yielded, so
                    // listing logs costs one extra request each.
                    var dataObject = WitsmlUtilities.EtpGetObject(new EtpUri(logResource.Uri), etpClient, 
                        indexingRequestTimeout, cancellationTokenSource.Token);

                    try
                    {
                        // The converted object is discarded; the call only checks that the payload
                        // parses as a WITSML 2.0 Log.
                        etpWitsmlObjectFromDataObject<Log>(dataObject);
                    }
                    catch (Exception e)
                    {
                        log.Error($"Failed to convert Data for DataObject returned by GetObject for ETP URI { logsUri} into a WITSML 2.0 Log",
                            e);
                        // return from iterator so we don't add any more logs
                        yield break;
                    }
                    
                    yield return new Log200(logResource);
                }
            }
        }

        public IEnumerable<SignalWithIdInputV1> GetSignalInputsForLog(
            IWell well, IWellbore wellbore, IWitsmlLog witsmlLog, bool IndexLogsWithUnknownDirection)
        {
            var logUri = new EtpUri(witsmlLog.Uri);

            Log logObject;
            var dataObject = WitsmlUtilities.EtpGetObject(new EtpUri(logUri), etpClient, 
                indexingRequestTimeout, cancellationTokenSource.Token);
            try
            {
                // The full log object is needed here because its channel sets carry the index
                // type, direction and channel list.
                logObject = etpWitsmlObjectFromDataObject<Log>(dataObject);
            }
            catch (Exception e)
            {
                log.Error($"Failed to convert Data for DataObject returned by GetObject for ETP URI { logUri} into a WITSML 1.4.1.1 Log",
                    e);
                // On a parse failure the log yields no signals at all, rather than throwing to the
                // caller.
                yield break;
            }

            foreach (var channelSet in logObject.ChannelSet)
            {
                // have to skip this particular ChannelSet since we don't currently support
                // indexing depth-indexed or time-decreasing logs
                if (channelSet.Index[0].IndexType !=
                    ChannelIndexType.datetime ||
                    channelSet.Index[0].Direction != IndexDirection.increasing)
                {
                    // Not a time-index or a time-decreasing log
                   
                    log.Info($"Skipping non-time-indexed or time-decreasing ChannelSet with Uuid {channelSet.Uuid} " +
                        $"for log with ETP URI {logUri}");
                    continue;
                }

                foreach (var channel in channelSet.Channel)
                {
                    // A channel whose mnemonic equals its first index mnemonic is the index column
                    // itself and is not offered as a signal.
                    if (channel.Mnemonic == channel.Index[0].Mnemonic)
                     {
                    // Skip signals representing index channels
                     continue;
                     }
                    var telneriaSignal = new SignalWithIdInputV1
                    {
                        Name = channel.Mnemonic,
                        Description = channel.Citation.Description,
                        ValueUnitOfMeasure = WitsmlUtilities.UnitOfMeasureFor(channel),
                        InterpolationMethod = WitsmlUtilities.InterpolationFor(channel),
                        DataId = witsmlLog.Uri + "/ChannelSet(" + channelSet.Uuid + ")/Channel(" + channel.Uuid + ")",
                        AdditionalProperties = 
                            WitsmlUtilities.GetSignalMetadata(channel, well, wellbore, witsmlLog)
                    };
                    yield return telneriaSignal;
                }

            }                                        
        }
            

        public IEnumerable<Sample> GetSamples(GetSamplesParameters getSamplesParameters)
        {
            var channelUri = new EtpUri(getSamplesParameters.DataId);

            // The Connector Service doesn't support ns resolution yet. That's not a big issue since
            // epoch millis should be nearly as precise, albeit without some trailing resolution bits that we
            // can't control with the Connector Service anyway.
            var startIndex = (getSamplesParameters.ExpandedStartTime.Timestamp / 1000);
            // The +1 covers the remainder dropped by truncation, e.g. an end Timestamp of
            // 9,000,999 gives 9,000 + 1 = 9,001, so samples in the final partial unit are still
            // requested.
            var endIndexInclusive = (getSamplesParameters.ExpandedEndTime.Timestamp / 1000) + 1;
            // A configured cap replaces the caller's limit outright, and the flag passed to the
            // iterator tells it a cap is in force.
            var sampleLimit = (maxDataItems == null
                ? getSamplesParameters.SampleLimit
                : maxDataItems.Value);

            using (var dataIterator = new EtpChannelDataIterator(channelUri, startIndex,
                endIndexInclusive, sampleLimit, maxDataItems != null, etpClient, getSamplesRequestTimeout, cancellationTokenSource.Token))
            {
                var channelDatasCount = 0;

                foreach (var channelData in dataIterator.Results)
                {
                    // Diagnostics to help understand performance
                    channelDatasCount++;
                    // For an empty chunk FirstOrDefault and LastOrDefault return null, so both
                    // ends print as index 0.
                    log.Debug($"ChannelData #{{{channelDatasCount}}} [DataItem count={channelData.Data.Count}] spans" +
                        $"{new TimeInstant(1000 * (channelData.Data.FirstOrDefault()?.Indexes[0] ?? 0))}, " +
                        $"{new TimeInstant(1000 * (channelData.Data.LastOrDefault()?.Indexes[0] ?? 0))}");

                    foreach (var dataItem in channelData.Data)
                    {
                        // Multiplying by 1000 converts the ETP index back to the TimeInstant
                        // scale, the inverse of the division above.
                        var key = new TimeInstant(dataItem.Indexes[0] * 1000);
                        yield return new Sample() {
                            Key = key,
                            Value = dataItem.Value.Item };
                    }
                }
            }
        }


        //Can be used to deserialize objects from ETP, which may be binary encoded
        private TResult etpWitsmlObjectFromDataObject<TResult>(DataObject dataObject)
        {
            string xmlBody;

            // The content encoding decides the path: "gzip" is decompressed to bytes before
            // decoding, and any other value is treated as plain UTF-8 XML.
            if (dataObject.ContentEncoding == "gzip")
            {
                using (var compressedDataStream = new MemoryStream(dataObject.Data))
                using (var gZipStream = new System.IO.Compression.GZipStream(
                    compressedDataStream, System.IO.Compression.CompressionMode.Decompress))
                using (var memory = new MemoryStream())
                {
                    // The whole decompressed payload is buffered in memory before decoding,
                    // because the XML deserializer takes one complete string.
                    gZipStream.CopyTo(memory);
                    xmlBody = System.Text.UTF8Encoding.UTF8.GetString(memory.ToArray());
                }
            }
            else
            {
                xmlBody = System.Text.UTF8Encoding.UTF8.GetString(dataObject.Data);
            }
            return etpClient.XmlToObject<TResult>(xmlBody); 
        }

        public void Cancel()
        {
            // Cancels every request that holds this token, including ones running in other
            // enumerations of this instance.
            cancellationTokenSource.Cancel();
        }

        public void Dispose()
        {
            // Releases only the cancellation source; the ETP session is closed separately through
            // Disconnect.
            cancellationTokenSource?.Dispose();
        }
    }
}
