using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using Energistics.DataAccess.WITSML141.ReferenceData;
using Energistics.DataAccess.WITSML141;
using Energistics.Datatypes;
using Energistics.Datatypes.ChannelData;
using Energistics.Datatypes.Object;
using Energistics.Protocol;
using Energistics.Protocol.ChannelStreaming;
using Energistics.Protocol.Discovery;
using Log4NetNamespace = log4net;
using ReflectionNamespace = System.Reflection;
using SdkNamespace = Telneria.Link.SDK;
using Telneria.Link.Connector.WITSML.Config;
using Telneria.Link.Connector.WITSML.Utilities;
using Telneria.Link.Connector.WITSML.Wrapper;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.WITSML.Clients
{
    public class WitsmlClient1411Etp : IWitsmlClient, IDisposable
    {
        readonly IEtpClient etpClient;
        readonly string datasourceId;
        /// <summary>
        /// When set, this caps every GetSamples request and overrides the caller's SampleLimit;
        /// when null, the caller's limit is used and not enforced.
        /// </summary>
        readonly int? maxDataItems;
        readonly TimeSpan indexingRequestTimeout;
        readonly TimeSpan getSamplesRequestTimeout;

        /// <summary>
        /// Shared by every iterator and GetObject call this client starts; tripping it through
        /// Cancel affects all in-flight and later requests.
        /// </summary>
        readonly CancellationTokenSource cancellationTokenSource;
        static readonly Log4NetNamespace.ILog log = Log4NetNamespace.LogManager.GetLogger(ReflectionNamespace.MethodBase.GetCurrentMethod().DeclaringType);

        public WitsmlClient1411Etp(IEtpClient etpClient, WITSMLConnectionConfigV1 config)
        {
            this.etpClient = etpClient;

            maxDataItems = config.EtpMaxDataItems;
            indexingRequestTimeout = WitsmlUtilities.EtpRequestTimeout(config.EtpGetResourcesRequestTimeout);
            getSamplesRequestTimeout = WitsmlUtilities.EtpRequestTimeout(config.EtpChannelRangeRequestTimeout);
            datasourceId = config.Id;

            // Handlers are registered here in the constructor so they are in place before Connect
            // calls Open.
            this.etpClient.Register<IChannelStreamingConsumer, ChannelStreamingConsumerHandler>();
            this.etpClient.Register<Energistics.Protocol.Store.IStoreCustomer, Energistics.Protocol.Store.StoreCustomerHandler>();
            this.etpClient.Register<Energistics.Protocol.Discovery.IDiscoveryCustomer, Energistics.Protocol.Discovery.DiscoveryCustomerHandler>();

            cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Returns at once if a session is already open; otherwise it blocks for at least the
        /// three-second sleep below.
        /// </summary>
        public void Connect()
        {
            if (etpClient.IsOpen)
                return;

            etpClient.Open();
            if (!etpClient.IsOpen)
                log.Warn($"IsOpen is not true in Connect after Open() for client connecting to {etpClient.ServerUri}");

            // Not sure what to check for after connecting to a public ETP WITSML server to know if the connection succeeded
            // It doesn't look like the Open() method checks that we've gotten the OpenSession response before returning, unlike
            // the Socket.IO Connect (https://docs.microsoft.com/en-us/dotnet/api/system.threading.manualresetevent.waitone?view=netframework-4.7.2)
            // so we will sleep for a bit and check again.
            Thread.Sleep(3000);  
            // A session still not open after the wait turns into an exception, so callers see a
            // failed Connect rather than a silent warning.
            if (!etpClient.IsOpen)
                throw new Exception("WITSML 1.4.1.1 ETP client Connect() failed because IsOpen check failed for client connecting to " + etpClient.ServerUri);
        }

        /// <summary>
        /// Logs an error on every call that finds the session closed, so frequent polling while
        /// disconnected produces repeated log entries.
        /// </summary>
        public bool IsConnected()
        {
            var connected = etpClient.IsOpen;
            if (!connected)
                log.Error($"ETP Client at URL {etpClient.ServerUri} returned false for IsOpen");
            
            return connected;
        }

        public void Disconnect()
        {
            // Only this method closes the ETP session; Dispose below does not.
            etpClient.Close("Disconnect called for Telneria WITSML connection with DatasourceId " + datasourceId);
        }

        /// <summary>
        /// Lazy: no request is sent until the caller enumerates, and the using block disposes the
        /// iterator whether enumeration finishes or stops early.
        /// </summary>
        public IEnumerable<IWell> GetWells(bool idOnly = true)
        {
            var witsml141WellUri = new EtpUri("eml://witsml14/well");

            using (var getResourcesIterator = new EtpGetResourcesIterator(witsml141WellUri, etpClient, 
                indexingRequestTimeout, cancellationTokenSource.Token))
            {
                foreach (var resource in getResourcesIterator.Results)
                {
                    var w = new Well141(resource);
                    // Resources whose Uid is null, empty or whitespace are dropped, since the Uid
                    // is needed to build child URIs.
                    if (!string.IsNullOrWhiteSpace(w.Uid))
                        yield return w;
                }
            }
        }

        public IEnumerable<IWellbore> GetWellboresForWell(IWell well, bool idOnly = true)
        {
            var witsml141WellboreForWellUri = new EtpUri("eml://witsml14/well(" + well.Uid + ")/wellbore");

            using (var getResourcesIterator = new EtpGetResourcesIterator(witsml141WellboreForWellUri, etpClient, 
                indexingRequestTimeout, cancellationTokenSource.Token))
            {
                foreach (var resource in getResourcesIterator.Results)
                {
                    var wellbore = new Wellbore141(resource);
                    if (!string.IsNullOrWhiteSpace(wellbore.Uid))
                        yield return wellbore;
                }
            }
        }

        public IEnumerable<IWitsmlLog> GetLogsForWellbore(IWell well, IWellbore wellbore, bool idOnly = true)
        {
            var witsml141LogForWellboreUri = new EtpUri("eml://witsml14/well(" + well.Uid + ")/wellbore(" + wellbore.Uid + ")/log");

            using (var getResourcesIterator = new EtpGetResourcesIterator(witsml141LogForWellboreUri, etpClient, 
                indexingRequestTimeout, cancellationTokenSource.Token))
            {
                foreach (var resource in getResourcesIterator.Results)
                {
                    var witsmlLog = new Log141(resource);
                    if (!string.IsNullOrWhiteSpace(witsmlLog.Uid))
                        yield return witsmlLog;
                }
            }
        }

        // This function should return an iterator over the channels in the given log 
        public IEnumerable<SignalWithIdInputV1> GetSignalInputsForLog(
            IWell well, IWellbore wellbore, IWitsmlLog witsmlLog, bool IndexLogsWithUnknownDirection)
        {
            // The same URI, with a curve suffix added, becomes each signal's DataId below.
            var logCurveInfosUri = new EtpUri(string.Format("eml://witsml14/well({0})/wellbore({1})/log({2})", 
                well.Uid, wellbore.Uid, witsmlLog.Uid));

            // Fetches the full log object in one blocking request bounded by the indexing timeout.
            DataObject dataObject = WitsmlUtilities.EtpGetObject(logCurveInfosUri, etpClient, indexingRequestTimeout, cancellationTokenSource.Token);

            Log witsml141Log;
            try
            {
                // Only the first log in the returned list is used; an empty list or a failed
                // conversion throws and is caught below.
                witsml141Log = etpWitsmlObjectFromDataObject<LogList>(dataObject).Log[0];
            }
            catch (Exception e)
            {
                log.Error(string.Format("Failed to convert Data for DataObject returned by GetObject for ETP URI {0} into a WITSML 1.4.1.1 Log", 
                    logCurveInfosUri), e);
                // On conversion failure the method logs and yields no signals instead of throwing
                // to the caller.
                yield break;
            }
            // Decreasing logs are always rejected and increasing logs always accepted; any other
            // direction passes only when IndexLogsWithUnknownDirection is true.
            var logDirectionAllowsIndexing = witsml141Log.Direction != LogIndexDirection.decreasing &&
                (IndexLogsWithUnknownDirection || witsml141Log.Direction == LogIndexDirection.increasing);
            // Logs must also be indexed by datetime, because GetSamples treats index values as
            // seconds.
            if (witsml141Log.IndexType != LogIndexType.datetime || !logDirectionAllowsIndexing)
            {
                log.Info(string.Format("Skipping non-time-indexed or time-decreasing log with ETP URI {0}", logCurveInfosUri));
            }
            else
            {
                foreach (var logCurveInfo in witsml141Log.LogCurveInfo)
                {
                    // The index curve holds the timestamps themselves, so it is not offered as a
                    // signal.
                    if (logCurveInfo.Mnemonic.Value == witsml141Log.IndexCurve)
                        continue;

                    // For log L1 and curve GR the DataId ends in /log(L1)/logCurveInfo(GR), which
                    // GetSamples parses back as an EtpUri.
                    var telneriaInput = new SignalWithIdInputV1
                    {
                        Name = logCurveInfo.Mnemonic.Value,
                        Description = logCurveInfo.CurveDescription,
                        ValueUnitOfMeasure = WitsmlUtilities.UnitOfMeasureFor(logCurveInfo),
                        InterpolationMethod = WitsmlUtilities.InterpolationFor(logCurveInfo),
                        // We can't fit each <logCurveInfo> into the DataId during indexing, but when we get the samples,
                        // we'll redo the GetQueryString to find the sub-element for this logCurveInfo and make that query into the dataId.
                        DataId = logCurveInfosUri + "/logCurveInfo(" + logCurveInfo.Mnemonic.Value + ")",
                        // Allow access to all the log curve metadata via Custom Data Search
                        AdditionalProperties = WitsmlUtilities.GetSignalMetadata(logCurveInfo, well, wellbore, witsmlLog)
                    };

                    yield return telneriaInput;
                }
            }
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters getSamplesParameters)
        {
            var witsml141LogDataUri = new EtpUri(getSamplesParameters.DataId);

            // Integer division truncates milliseconds to whole seconds; for example, 1,500,999 ms
            // becomes 1500 s.
            var startTime = getSamplesParameters.ExpandedStartTime.Timestamp / 1000; // Witsml Index in sec (not ms)
            // The extra second keeps samples in the final partial second; for example, 1,600,200
            // ms becomes 1600 + 1 = 1601 s.
            var endTime = getSamplesParameters.ExpandedEndTime.Timestamp / 1000 + 1; // add 1 to round up the sample time
            var sampleCount = maxDataItems ?? getSamplesParameters.SampleLimit;
            // The iterator is told to enforce the limit only when the configured cap, not the
            // caller's limit, supplied the count.
            var enforcemaxDataItems = (maxDataItems != null);

            using(var channelDataIterator = new EtpChannelDataIterator(witsml141LogDataUri, startTime, endTime, 
                sampleCount, enforcemaxDataItems, etpClient, getSamplesRequestTimeout, cancellationTokenSource.Token))
            {
                var channelDatasCount = 0;
                foreach (var channelData in channelDataIterator.Results)
                {
                    channelDatasCount++;
                    // An empty ChannelData falls back to index 0 for both bounds, so the log line
                    // still formats.
                    log.Debug($"ChannelData #{{{channelDatasCount}}} [DataItem count={channelData.Data.Count}] spans " + 
                        new TimeInstant((channelData.Data.FirstOrDefault()?.Indexes[0] ?? 0) * 1000) + ", " +
                        new TimeInstant((channelData.Data.LastOrDefault()?.Indexes[0] ?? 0) * 1000));

                    foreach (var dataItem in channelData.Data)
                    {
                        yield return new Sample
                        {
                            Key = new TimeInstant(dataItem.Indexes[0] * 1000), // Convert from Witsml Index in sec to NanoTime Sample Key
                            Value = dataItem.Value.Item
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Turns a DataObject payload into a typed WITSML object by decoding UTF-8 text,
        /// decompressing first when needed, then handing the XML to the ETP client's deserializer.
        /// </summary>
        TResult etpWitsmlObjectFromDataObject<TResult>(DataObject dataObject)
        {
            string xmlString;
            // Only the exact string "gzip" triggers decompression; any other encoding is read as
            // plain UTF-8 bytes.
            if (dataObject.ContentEncoding == "gzip")
            {
                using (var inputStream = new MemoryStream(dataObject.Data))
                using (var decompressedStream = new GZipStream(inputStream, CompressionMode.Decompress))
                using (var outputStream = new MemoryStream())
                {
                    // The whole decompressed payload is buffered in memory before decoding, so
                    // large logs cost their full uncompressed size.
                    decompressedStream.CopyTo(outputStream);
                    xmlString = Encoding.UTF8.GetString(outputStream.ToArray());
                }
            }
            else
            {
                xmlString = Encoding.UTF8.GetString(dataObject.Data);
            }
            return etpClient.XmlToObject<TResult>(xmlString);
        }

        /// <summary>
        /// Cancels the shared token, so every pending and later request from this instance sees
        /// cancellation.
        /// </summary>
        public void Cancel()
        {
            cancellationTokenSource.Cancel();
        }

        public void Dispose()
        {
            // Only the token source is released here; the ETP session stays open until Disconnect
            // is called.
            cancellationTokenSource?.Dispose();
        }        
    }
}
