using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Energistics.DataAccess.WITSML141.ComponentSchemas;
using Energistics.DataAccess.WITSML141.ReferenceData;
using Energistics.DataAccess.WITSML200;
using Energistics.DataAccess.WITSML200.ComponentSchemas;
using Energistics.DataAccess.WITSML200.ReferenceData;
using Energistics.Datatypes;
using Energistics.Datatypes.ChannelData;
using Energistics.Datatypes.Object;
using log4net;
using Telneria.Link.Connector.WITSML.Wrapper;
using Telneria.Sdk.Model;
using Energistics.Common;
using Energistics.Protocol;
using Energistics.Protocol.ChannelStreaming;
using Energistics.Protocol.Core;
using Energistics.Protocol.Discovery;
using Energistics.Protocol.Store;

namespace Telneria.Link.Connector.WITSML.Utilities
{
    public class EtpChannelDataIterator : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private EtpUri etpUri;
        private TimeSpan timeout;
        private bool multiPart;
        private CancellationToken cancellationToken;
        private long requestId;
        private long describeRequestId;
        private bool finalResponseReceived;
        private readonly AutoResetEvent newResponseReceived;
        /// <summary>
        /// Notification that a new ChannelMetadata response has been posted to this.<see cref="channelMetadata"/>.
        ///
        /// Used as a surrogate for a base class monitor that would be shared by the <see cref="onChannelData(object, ProtocolEventArgs{ChannelData})"/>
        /// and <see cref="onChannelMetadata(object, ProtocolEventArgs{ChannelMetadata})"/> handlers that registered with
        /// a common base class.
        /// </summary>
        private readonly AutoResetEvent channelMetadataReceived;
        private ChannelMetadata channelMetadata;
        private readonly ConcurrentQueue<ChannelData> channelDatas;
        private string error;
        private IChannelStreamingConsumer handler;

        /// <summary>
        /// Initiates a request to an ETP Channel Streaming Producer for channel metadata, then range data.
        /// </summary>
        /// <param name="etpUri">For v1.x, this will be an ObjectUri, for v200 this will be an URI from a resource representing a channel data.</param>
        /// <param name="startTimeEpochMicroseconds">startTime in microseconds since the Unix Epoch (midnight 1 January, 1970 UTC)</param>
        /// <param name="endTimeEpochMicroseconds">endTime in microseconds since the Unix Epoch (midnight 1 January, 1970 UTC)</param>
        /// <param name="sampleLimit"></param>
        /// <param name="multiPart">If true, expect multi-part response messages, else single part.</param>
        /// <param name="etpClient"></param>
        /// <param name="timeout"></param>
        /// <param name="cancellationToken"></param>
        public EtpChannelDataIterator(EtpUri etpUri, long startTimeEpochMicroseconds, long endTimeEpochMicroseconds,
            int sampleLimit, bool multiPart,
            IEtpClient etpClient, TimeSpan timeout, CancellationToken cancellationToken)
        {
            this.etpUri = etpUri;
            this.timeout = timeout;
            this.multiPart = multiPart;
            this.cancellationToken = cancellationToken;
            finalResponseReceived = false;
            channelMetadataReceived = new AutoResetEvent(false);
            channelDatas = new ConcurrentQueue<ChannelData>();
            newResponseReceived = new AutoResetEvent(false);

            handler = etpClient.Handler<IChannelStreamingConsumer>();
            handler.OnChannelMetadata += onChannelMetadata;
            handler.OnChannelData += onChannelData;
            handler.OnProtocolException += onProtocolException;
            handler.OnAcknowledge += onAcknowledge;

            // Tell the responder what we are willing to do. Don't await a response.
            handler.Start(sampleLimit + 1, 10);

            // Ask the responder to describe the channel requested. Don't await a response.
            describeRequestId = handler.ChannelDescribe(new List<string> {this.etpUri.ToString()});
            log.Info($"ChannelDescribe request {describeRequestId} made for URI {etpUri}");

            // Wait until the ChannelMetadata message is received, we need the channelId to
            // request ranged data.
            var result = WaitHandle.WaitAny(new WaitHandle[] { channelMetadataReceived, cancellationToken.WaitHandle }, timeout);
            // Cancellation is checked before the timeout so that a cancelled token always gives
            // OperationCanceledException, even when the wait also expired.
            if (cancellationToken.IsCancellationRequested)
            {
                throw new OperationCanceledException($"Indexing cancelled before ChannelMetadata request for URI " +
                                                     $"{etpUri.ToString()} completed.");
            }
            if (result == WaitHandle.WaitTimeout)
            {
                throw new TimeoutException($"Timed out waiting for ETP server response to ChannelMetadata for URI {etpUri}");
            }

            log.Info($"ChannelDescribe response received for request {describeRequestId}");

            // indexes[0] is the primary index. If it has a timeDatum assume the indexes are Date Times with
            // epoch times in microseconds. Convert the timeDatum to a offset to apply to the start and end indexes
            // reported by Telneria.
            var timeOffset = channelMetadata.Channels[0].Indexes[0].TimeDatum == null
                ? 0
                : (DateTime.Parse(channelMetadata.Channels[0].Indexes[0].TimeDatum).ToUniversalTime()
                   - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks / 10;
            var rangeRequest = new ChannelRangeInfo()
            {
                ChannelId = channelMetadata.Channels.Select(c=>c.ChannelId).ToList(),
                StartIndex = startTimeEpochMicroseconds - timeOffset,
                EndIndex = endTimeEpochMicroseconds - timeOffset,
            };

            // ask the data producer to start streaming the channel data without waiting for a response.
            requestId = handler.ChannelRangeRequest(new List<ChannelRangeInfo> { rangeRequest });
            log.Debug($"ChannelRangeRequest {requestId} made for ChannelId " +
                      $"{rangeRequest.ChannelId[0]} " +
                      $"with URI {this.etpUri.ToString()}");
        }

        /// <summary>
        /// Returns a enumerable collection of <see cref="ChannelData"/>.
        /// </summary>
        public IEnumerable<ChannelData> Results
        {
            get
            {
                // Each wait gives the server the full timeout again, so the total time for a long
                // multi-part response is not bounded by the timeout.
                while (!finalResponseReceived)
                {
                    // Wait up to the timeout for a response, else throw an exception. When new data arrives,
                    // AutoResetEvent.Set() unblocks WaitOne.
                    var result = WaitHandle.WaitAny(new WaitHandle[] { newResponseReceived, cancellationToken.WaitHandle }, timeout);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        throw new OperationCanceledException($"Indexing cancelled before ChannelRangeRequest request for URI " +
                                                             $"{etpUri.ToString()} completed.");
                    }
                    if (result == WaitHandle.WaitTimeout)
                    {
                        throw new TimeoutException($"Timed out waiting for ETP server response to ChannelRangeRequest for URI {etpUri}");
                    }

                    // A protocol exception sets the final flag too, so the error must be checked
                    // before leaving the loop or it would be raised only after draining.
                    if (error != null)
                    {
                        throw new Exception(error);
                    }

                    // There may be more data to monitor, keep checking the queue to send to the caller.

                    // Return objects that have been received
                    while (channelDatas.TryDequeue(out ChannelData channelData))
                    {
                        yield return channelData;
                    }
                }

                // Return objects that arrived together with the final response
                while (channelDatas.TryDequeue(out ChannelData remaining))
                {
                    yield return remaining;
                }

                if (error != null)
                {
                    throw new Exception(error);
                }
            }
        }

        /// <summary>
        /// Called by the ETP DevKit when new channel data has been received from the server
        /// as a result of a ChannelRangeRequest.
        ///
        /// This delegate may be called multiple times over a request's lifetime if
        /// the responses are multipart.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="protocolEventArgs"></param>
        private void onChannelData(object sender, ProtocolEventArgs<ChannelData> protocolEventArgs)
        {
            try
            {
                // The handler is shared with other requests on the same client, so data correlated
                // to a different request must not reach this queue.
                if (protocolEventArgs.Header.CorrelationId != requestId) return;

                log.Info($"ChannelData received for ETP URI {etpUri} and requestId {requestId} with MessageFlags {protocolEventArgs.Header.MessageFlags}");
                channelDatas.Enqueue(protocolEventArgs.Message);

                // A final part always ends iteration, whichever mode was requested.
                if (protocolEventArgs.Header.MessageFlags == (int)MessageFlags.MultiPartAndFinalPart)
                {
                    finalResponseReceived = true;
                    return;
                }

                // In single-part mode the first MultiPart message is taken as the whole answer, so
                // any later parts for this request are ignored by Results.
                if (!multiPart && protocolEventArgs.Header.MessageFlags == (int)MessageFlags.MultiPart)
                {
                    finalResponseReceived = true;
                    return;
                }

                if (protocolEventArgs.Header.MessageFlags != (int)MessageFlags.MultiPart)
                {
                    log.Warn($"MessageFlags value for ChannelData was {protocolEventArgs.Header.MessageFlags} for URI {etpUri.ToString()}," +
                             "$ which is not expected.");
                }
            }
            finally
            {
                // Set in finally so that Results wakes on every matching message, even if logging
                // or enqueueing throws; a message for another request also sets it, which only
                // causes one extra pass around the loop.
                newResponseReceived.Set();
            }
        }

        /// <summary>
        /// Called by the ETP DevKit when ChannelMetadata is obtained from the server as a result of the ChannelDescribe request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="protocolEventArgs"></param>
        private void onChannelMetadata(object sender, ProtocolEventArgs<ChannelMetadata> protocolEventArgs)
        {
            // This method gets called every time any ChannelMetadata is received by this handler;
            // ignore notifications that do not belong to this describe.
            var match = protocolEventArgs.Message.Channels.ToList().Find(c =>
                c.ChannelUri.ToLower() == etpUri.ToString().ToLower());
            if (match == null)
            {
                return;
            }

            // Store the channel metadata (ChannelID) so that ChannelRangeRequests can be made
            channelMetadata = protocolEventArgs.Message;

            // Notify other threads whom may be waiting to process that update.
            channelMetadataReceived.Set();
        }

        private void onProtocolException(object sender, ProtocolEventArgs<ProtocolException> protocolEventArgs)
        {
            // Only exceptions on the channel streaming protocol correlated to the range request
            // end iteration; a failure of the describe request is seen only as a timeout in the
            // constructor.
            if (protocolEventArgs.Header.Protocol == (int)Protocols.ChannelStreaming &&
                protocolEventArgs.Header.CorrelationId == requestId)   
            {
                error = $"ChannelRangeRequest failed due to exception: ({protocolEventArgs.Message.ErrorCode}) {protocolEventArgs.Message.ErrorMessage}";
                finalResponseReceived = true;
                newResponseReceived.Set();
            }
        }
        
        /// <summary>
        /// Called by the ETP Dev kit when the server acknowledges this client's ChannelRange request for range data. Particularly, this
        /// tells us when the request completed but there is no data in the time range ChannelRangeRequest requested.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="protocolEventArgs"></param>
        private void onAcknowledge(object sender, ProtocolEventArgs<Acknowledge> protocolEventArgs)
        {
            if (protocolEventArgs.Header.Protocol == (int)Protocols.ChannelStreaming &&
                protocolEventArgs.Header.CorrelationId == requestId)
            {
                log.Info($"ChannelRangeRequest for request {requestId} and URI {etpUri}" +
                                 $" received an Acknowledge,"  +
                                 $" indicating no data in time range.");
                finalResponseReceived = true;
                newResponseReceived.Set();
            }
        }

        /// <summary>
        /// Detaching the handlers stops further callbacks from touching the disposed events, which
        /// matters when the caller stops reading before the final part.
        /// </summary>
        public void Dispose()
        {
            // This iterator could be Disposed early, prior to reading all data back from the ETP Adapter.
            handler.OnChannelData -= onChannelData;
            handler.OnChannelMetadata -= onChannelMetadata;
            handler.OnProtocolException -= onProtocolException;
            handler.OnAcknowledge -= onAcknowledge;
            newResponseReceived?.Dispose();
            channelMetadataReceived?.Dispose();
        }
    }

    public class EtpGetResourcesIterator : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private EtpUri etpUri;
        private TimeSpan timeout;
        private CancellationToken cancellationToken;
        private readonly AutoResetEvent finalResponseReceived;
        /// <summary>
        /// Use ConcurrentDictionary because there doesn't appear to be a Byte version of
        /// <see cref="ConcurrentQueue{T}"/>. In this case 'byte' is a surrogate for void.
        /// </summary>
        private ConcurrentDictionary<Resource, byte> resources;
        private IDiscoveryCustomer handler;
        private long requestId;
        private string error;

        /// <summary>
        /// Initiates a request to an ETP Store Producer for a list of one or more resources; for WITSML's ETP implementation
        /// this request supports queries for Wells and Log resources.
        /// </summary>
        /// <param name="etpUri">For v1.x, this will be an ObjectUri, for v200 this will be an URI from a resource representing a channel data.</param>
        /// <param name="etpClient">ETP Client</param>
        /// <param name="timeout">Timeout to obtain a response from ETP server</param>
        /// <param name="cancellationToken">To cancel the call</param>
        public EtpGetResourcesIterator(EtpUri etpUri, IEtpClient etpClient, TimeSpan timeout, CancellationToken cancellationToken)
        {
            this.etpUri = etpUri;
            this.timeout = timeout;
            this.cancellationToken = cancellationToken;
            finalResponseReceived = new AutoResetEvent(false);
            resources = new ConcurrentDictionary<Resource, byte>();

            // Create one another as service layers are completely separate.
            handler = etpClient.Handler<IDiscoveryCustomer>();
            handler.OnGetResourcesResponse += onGetResourcesResponse;
            handler.OnAcknowledge += onAcknowledge;
            handler.OnProtocolException += onProtocolException;
            
            // Now that listeners are established, ask for the resource which would setup to
            // return 0 .. n Resources.
            requestId = handler.GetResources(etpUri);
            log.Info($"GetResources request {requestId} made for URI {etpUri}");
        }

        /// <summary>
        /// Returns a enumerable collection of <see cref="Resource"/>s.
        /// </summary>
        public IEnumerable<Resource> Results
        {
            get
            {
                // Wait up to the timeout for a response. When new data arrives,
                // AutoResetEvent.Set() unblocks WaitOne.
                var result = WaitHandle.WaitAny(new WaitHandle[] { finalResponseReceived, cancellationToken.WaitHandle }, timeout);

                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException($"GetResources iteration cancelled before request for URI {etpUri} completed.");
                }

                // A timeout or server error is logged but not thrown, so the caller gets whatever
                // resources were collected, possibly none.
                if (result == WaitHandle.WaitTimeout)
                {
                    log.Error($"Timed out waiting for ETP server response to GetResources for URI {etpUri}");
                }
                else if (error != null)
                {
                    log.Error(error);
                }

                // Return objects that have been received
                foreach (var resource in resources.Keys)
                {
                    yield return resource;
                }
            }
        }
        
        /// <summary>
        /// Called by the ETP DevKit when one or more resources have object has been received from the server
        /// as a result of the GetResources request.
        ///
        /// This delegate is called once per resource returned by the query. Some with have relationships; as
        /// such the number of Resource produced may be far larger than expected by the GetResources query.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="protocolEventArgs"></param>
        private void onGetResourcesResponse(object sender, ProtocolEventArgs<GetResourcesResponse, string> protocolEventArgs)
        {
            if (protocolEventArgs.Header.Protocol == (int)Protocols.Discovery &&
                protocolEventArgs.Header.CorrelationId == requestId)
            {
                // The dictionary is used as a set, so an identical Resource delivered twice is
                // yielded once.
                resources.TryAdd(protocolEventArgs.Message.Resource, 0);
                if (protocolEventArgs.Header.MessageFlags == (int) MessageFlags.MultiPartAndFinalPart)
                {
                    finalResponseReceived.Set();
                }
                else if (protocolEventArgs.Header.MessageFlags <= 0) // MessageFlags.Ack is not available here.
                {
                    error = $"Failed to get resources; messageFlag = {protocolEventArgs.Header.MessageFlags}";
                    finalResponseReceived.Set();
                }
            }
        }

        /// <summary>
        /// Called by the ETP Dev kit when the server acknowledges this client's GetResources request. Particularly, this
        /// tells us when the request completed but there are no resources to return.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="protocolEventArgs"></param>
        private void onAcknowledge(object sender, ProtocolEventArgs<Acknowledge> protocolEventArgs)
        {
            if (protocolEventArgs.Header.Protocol == (int)Protocols.Discovery &&
                protocolEventArgs.Header.CorrelationId == requestId)
            {
                log.Info($"GetResources request {requestId} for URI {etpUri} received an Acknowledge response (no resources returned).");
                finalResponseReceived.Set();
            }
        }

        private void onProtocolException(object sender, ProtocolEventArgs<ProtocolException> protocolEventArgs)
        {
            if (protocolEventArgs.Header.Protocol == (int)Protocols.Discovery && 
                protocolEventArgs.Header.CorrelationId == requestId)
            {
                error = $"GetResources failed due to exception: ({protocolEventArgs.Message.ErrorCode}) {protocolEventArgs.Message.ErrorMessage}";
                finalResponseReceived.Set();
            }
        }

        public void Dispose()
        {
            // Just in case, stop listening for additional deliveries.
            handler.OnGetResourcesResponse -= onGetResourcesResponse;
            handler.OnAcknowledge -= onAcknowledge;
            handler.OnProtocolException -= onProtocolException;
            finalResponseReceived?.Dispose();
        }
    }

    /// <summary>
    /// Utilities useful for interacting with a WITSML Store via Web Services and ETP
    /// </summary>
    public class WitsmlUtilities
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static readonly string WitsmlDatasourceClass = "WITSML";
        public static readonly TimeSpan DefaultTimeout = TimeSpan.FromMinutes(1);

        public enum WitsmlSchemaVersion
        {
            WITSML1411,
            WITSML200
        };

        public enum WitsmlProtocol
        {
            SOAP,
            ETP11,
            ETP12
        };

        public static TimeSpan EtpRequestTimeout(int? overrideTimeoutSeconds = null)
        {
            // The override is in whole seconds; null gives the one-minute default. Zero gives a
            // zero timeout, so every wait fails at once.
            return overrideTimeoutSeconds == null
                ? DefaultTimeout
                : TimeSpan.FromSeconds((double) overrideTimeoutSeconds);
        }

        /// <summary>
        /// Fetch an object from a Store via ETP
        /// </summary>
        /// <param name="etpUri"></param>
        /// <param name="etpClient"></param>
        /// <param name="timeout"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        internal static DataObject EtpGetObject(EtpUri etpUri, IEtpClient etpClient, TimeSpan timeout, CancellationToken cancellationToken)
        {
            var objectReceived = new AutoResetEvent(false);
            DataObject dataObject = null;
            // The handlers compare against this value, so a reply that arrives before GetObject
            // returns its id is not matched and the call waits until the timeout.
            long requestId = -1;
            string error = null;

            var handler = etpClient.Handler<IStoreCustomer>();

            void OnObject(object s, ProtocolEventArgs<Energistics.Protocol.Store.Object> e)
            {
                if (e.Header.CorrelationId == requestId)
                {
                    dataObject = e.Message.DataObject;
                    objectReceived.Set();
                }
            }

            void OnAcknowledge(object s, ProtocolEventArgs<Acknowledge> e)
            {
                if (e.Header.CorrelationId == requestId &&
                    e.Header.Protocol == (int) Protocols.Store)
                {
                    // An acknowledge means no object was found; dataObject stays null.
                    objectReceived.Set();
                }
            }

            void OnProtocolException(object s, ProtocolEventArgs<ProtocolException> e)
            {
                if (e.Header.CorrelationId == requestId &&
                    e.Header.Protocol == (int) Protocols.Store)
                {
                    error = e.Message.ErrorMessage;
                    objectReceived.Set();
                }
            }

            try
            {
                handler.OnObject += OnObject;
                handler.OnAcknowledge += OnAcknowledge;
                handler.OnProtocolException += OnProtocolException;

                // Get the object
                requestId = handler.GetObject(etpUri, MessageFlags.MultiPartAndFinalPart);

                // wait until we get the object
                var result = WaitHandle.WaitAny(new WaitHandle[] {objectReceived, cancellationToken.WaitHandle}, timeout);
                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException($"GetObject request for URI {etpUri} was cancelled before it completed.");
                }

                // A timeout, acknowledge or protocol error all return null rather than throw; only
                // cancellation throws.
                if (result == WaitHandle.WaitTimeout)
                {
                    log.Error($"Timed out waiting to GetObject from Store for ETP URI {etpUri}");
                }
                else if (error != null)
                {
                    log.Error($"GetObject request {requestId} for URI {etpUri} resulted in a protocol exception with error message: {error}");
                }
            }
            finally
            {
                // Always unsubscribe from events
                handler.OnObject -= OnObject;
                handler.OnProtocolException -= OnProtocolException;
                handler.OnAcknowledge -= OnAcknowledge;
            }

            return dataObject;
        }
        /// <summary>
        /// Return a list of standard ScalarPropertyV1 supported for v1.4.1 curves 
        /// </summary>
        /// <param name="curveInfo"></param>
        /// <param name="well"></param>
        /// <param name="wellbore"></param>
        /// <param name="witsmlLog"></param>
        /// <returns></returns>
        public static List<ScalarPropertyV1> GetSignalMetadata(LogCurveInfo curveInfo, IWell well, IWellbore wellbore, IWitsmlLog witsmlLog)
        {
            var metadata = new List<ScalarPropertyV1>();

            if (!string.IsNullOrWhiteSpace(curveInfo.DataSource))
            {
                metadata.Add(new ScalarPropertyV1
                {
                    Name = "WITSML DataSource",
                    Value = curveInfo.DataSource,
                    UnitOfMeasure = "string"
                });
            }

            if (curveInfo.MinDateTimeIndex.HasValue)
            {
                metadata.Add(new ScalarPropertyV1
                {
                    Name = "MinDateTimeIndex",
                    Value = curveInfo.MinDateTimeIndex.Value.ToString(),
                    UnitOfMeasure = "string"
                });
            }

            if (curveInfo.MaxDateTimeIndex.HasValue)
            {
                metadata.Add(new ScalarPropertyV1
                {
                    Name = "MaxDateTimeIndex",
                    Value = curveInfo.MaxDateTimeIndex.Value.ToString(),
                    UnitOfMeasure = "string"
                });
            }

            var names = new List<ScalarPropertyV1>
            {
                new ScalarPropertyV1 {Name = "Well", UnitOfMeasure = "string", Value = well.Name},
                new ScalarPropertyV1 {Name = "Wellbore", UnitOfMeasure = "string", Value = wellbore.Name},
                new ScalarPropertyV1 {Name = "Log", UnitOfMeasure = "string", Value = witsmlLog.Name}
            };

            metadata.AddRange(names);

            return metadata;
        }

        /// <summary>
        /// Return a list of standard ScalarPropertyV1 supported for v2.0 curves 
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="well"></param>
        /// <param name="wellbore"></param>
        /// <param name="witsmlLog"></param>
        /// <returns></returns>
        public static List<ScalarPropertyV1> GetSignalMetadata(Channel channel, IWell well, IWellbore wellbore, IWitsmlLog witsmlLog)
        {
            var metadata = new List<ScalarPropertyV1>();

            if (!string.IsNullOrWhiteSpace(channel.Source))
            {
                metadata.Add(new ScalarPropertyV1
                {
                    Name = "Source",
                    Value = channel.Source,
                    UnitOfMeasure = "string"
                });
            }

            // Only time-based indexes are reported; depth or other index values are skipped.
            if (channel.StartIndex != null && channel.StartIndex is TimeIndexValue && (channel.StartIndex as TimeIndexValue).Time.HasValue)
            {
                metadata.Add(new ScalarPropertyV1
                {
                    Name = "StartIndex",
                    Value = (channel.StartIndex as TimeIndexValue).Time.ToString(),
                    UnitOfMeasure = "string"
                });
            }

            if (channel.EndIndex != null && channel.EndIndex is TimeIndexValue && (channel.EndIndex as TimeIndexValue).Time.HasValue)
            {
                metadata.Add(new ScalarPropertyV1
                {
                    Name = "EndIndex",
                    Value = (channel.EndIndex as TimeIndexValue).Time.ToString(),
                    UnitOfMeasure = "string"
                });
            }

            var names = new List<ScalarPropertyV1>
            {
                new ScalarPropertyV1 {Name = "Well", UnitOfMeasure = "string", Value = well.Name},
                new ScalarPropertyV1 {Name = "Wellbore", UnitOfMeasure = "string", Value = wellbore.Name},
                new ScalarPropertyV1 {Name = "Log", UnitOfMeasure = "string", Value = witsmlLog.Name}
            };

            metadata.AddRange(names);

            return metadata;
        }

        public static string UnitOfMeasureFor(LogCurveInfo lci)
        {
            switch (lci.TypeLogData)
            {
                // Text and date values have no numeric unit, so "string" marks them for the
                // platform.
                case LogDataType.@string:
                case LogDataType.date:
                case LogDataType.datetime:
                    return "string";
                default:
                    // A blank unit becomes null rather than an empty unit string.
                    return string.IsNullOrWhiteSpace(lci.Unit) ? null : lci.Unit;
            }
        }
        
        public static string InterpolationFor(LogCurveInfo logCurveInfo)
        {
            switch (logCurveInfo.TypeLogData)
            {
                // Only numeric curves are interpolated linearly; every other type, including long
                // and unknown, is held stepwise.
                case LogDataType.integer:
                case LogDataType.@double:
                    return "linear";
                default:
                    return "step";
            }
        }

        public static string UnitOfMeasureFor(Channel channel)
        {
            // The unit is read before the type check but used only for non-string channels.
            var unitOfMeasure = channel.Uom?.ToString();
            
            switch (channel.DataType)
            {
                case EtpDataType.@string:
                    return "string";
                default:
                    return string.IsNullOrWhiteSpace(unitOfMeasure) ? null : unitOfMeasure;
            }
        }
        
        public static string InterpolationFor(Channel channel)
        {
            switch (channel.DataType)
            {
                // Integer channel types fall through to step, unlike the 1.4.1 mapping where
                // integer curves are linear.
                case EtpDataType.@float:
                case EtpDataType.@double:
                    return "linear";
                default:
                    return "step";
            }
        }
    }
}
