/*
 * Gives one client over the data services that a locator service lists: WCF time series services,
 * which own tag sources, and OData services, which own entity sets. getServices asks the locator
 * for that list and keeps the services, a case-insensitive tag source map and the entity sets for
 * ServiceCacheRetention; most lookups refresh through it first. Tag calls route each tag or tag
 * source name by the text before its first ':' to a tag source, group the work by service URL, and
 * run it through CallTimeSeriesClient, which pools channels per address and tries each call at
 * most twice. OData work goes through QueryHandler, whose readers build request URLs from a
 * QueryBatch or take a raw URL, fetch and cache each service's $metadata, and return rows and
 * properties one at a time. Endpoint settings can no longer change once a service list has been
 * loaded or a channel pooled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using DataAccessServiceClients.MasterDataAccessService;
using DataAccessServiceClients.WCFTimeSeries;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.ServiceModel.Channels;
using Microsoft.Data.Edm;
using Microsoft.Data.OData;
using System.Net;
using Microsoft.Data.OData.Samples.Messages;
using System.Xml.Linq;
namespace DataAccessServiceClientLibrary
{
    /// <summary>
    /// Provides various methods to query time series tag data or descriptors
    /// and to query other non-time series data from a collection of distributed WCF or ODATA data services
    /// </summary>
    public class ClientServices : IDisposable
    {
        /// <summary>
        /// Constants
        /// </summary>
        public static class Constants
        {
            #region WCF

            /// <summary>
            /// Name of the locator endpoint element in the configuration file. The constructors use
            /// the same literal as their default when no name is given.
            /// </summary>
            public const string MasterEndpointName = "DataAccessServiceLocatorEndPoint";
            /// <summary>
            /// Names of the time series client endpoint elements for net.tcp and http. The
            /// UseHttpforTimeSeries setter switches WCFTimeSeriesEndpointName to the http one, and
            /// the endpoint name decides the binding while each call supplies the address.
            /// </summary>
            public const string WCFTimeSeriesEndpointName = "NetTcp_IWCFTimeSeries";
            public const string WCFTimeSeriesHttpEndpointName = "Http_IWCFTimeSeries";

            #endregion

            #region ODATA 

            /// <summary>
            /// Compared with the ServiceType that each locator entry reports. OData entries add
            /// entity sets in getServices, and QueryHandler only builds service-operation URLs
            /// against entries of this type.
            /// </summary>
            public const string ServiceODataType = "OData";
            /// <summary>
            /// WCF time series entries add tag sources in getServices. Only for this type does
            /// UseHttpforTimeSeries pick the service's ExternalUrl over its Url.
            /// </summary>
            public const string ServiceWCFType = "WCFTimeSeries";
            public const string AppConfigConnectionCacheTimeSetting = "DataAccessServiceConnectionTime";
            /// <summary>
            /// Message of the exception that NextEntity raises when no feed reader is open, which
            /// includes every call after a feed has been read to its end.
            /// </summary>
            public const string NoQueryActive = "No query is currently active";
            /// <summary>
            /// Raised when a CreateReader returns null, which happens for any failure to send the
            /// request or to start reading the reply.
            /// </summary>
            public const string InvalidODataUrl = "The OData Url was invalid or unsupported";
            /// <summary>
            /// Raised when the reply is not a payload kind the reader handles; BatchReader accepts
            /// feeds only.
            /// </summary>
            public const string BadPayload = "The OData response type was not a supported format";
            /// <summary>
            /// Format strings whose {0} is filled with the name of the parameter or entity set at
            /// fault.
            /// </summary>
            public const string MissingParameter = "Required parameter '{0}' is missing";
            public const string BadParameterType = "The value passed for parameter '{0}' is of the wrong type";
            public const string EntitySetNotFound = "The entity set '{0}' is not known";
            public const string ODATADataAccessServiceLocatorEndPoint
                = "ODATA_DataAccessServiceLocatorEndPoint";
            #endregion
        }

        #region "Channel Management"
        /// <summary>
        /// Gets a specialized chanel for the Locator service
        /// </summary>
        private ChannelFactory<IDataAccessServiceLocatorChannel> LocatorChannel
        {
            // Builds a new factory on every read. getServices uses it to create a locator channel
            // when the cached one is absent or no longer open. The endpoint identity follows
            // spnname: null or empty gives a plain address, the text "NTLM" gives an empty SPN
            // identity, and any other text becomes the SPN identity as given.
            get
            {
                try
                {
                    //mdas address, spn name
                    var endpointAddress =
                        string.IsNullOrEmpty(spnname)
                        ? new EndpointAddress(MasterDataAccessServiceAddress)
                        : (spnname.Equals("NTLM") ?
                        new EndpointAddress(MasterDataAccessServiceAddress
                            , EndpointIdentity.CreateSpnIdentity(""), new AddressHeaderCollection()) :
                        new EndpointAddress(MasterDataAccessServiceAddress
                            , EndpointIdentity.CreateSpnIdentity(spnname), new AddressHeaderCollection()));

                    // With a configuration file loaded by the two-string constructor, the factory
                    // comes from ConfigFactory over that file; otherwise the endpoint element is
                    // looked up by name in the process configuration. The address built above is
                    // passed in both cases.
                    return
                        appconfig != null
                        ? ConfigFactory.Create<IDataAccessServiceLocatorChannel>(MasterEndpointName
                        , appconfig, endpointAddress)
                        : new ChannelFactory<IDataAccessServiceLocatorChannel>(MasterEndpointName, endpointAddress);
                }
                catch (InvalidOperationException)
                {
                    // An endpoint element that is absent or unusable surfaces from the factory as
                    // InvalidOperationException and is rethrown as ArgumentException naming the
                    // endpoint.
                    throw new ArgumentException(
                        String.Format("Endpoint {0} is not configured in web.config", MasterEndpointName));
                }
            }
        }

        /// <summary>
        /// Dispose all cached clients related to a specific service
        /// </summary>
        /// <param name="url"></param>
        private void DisposeClients(string url)
        {
            // The cache is matched against the whole address of the service. The comparison
            // ignores case.
            var cachePath = new Uri(url);
            // The pool lock is held for the whole scan, so no other call can check out a channel
            // while it is being closed and removed.
            lock (clientCache)
            {
                for (int index = 0; index < clientCache.Count; index++)
                {
                    // Both sides are normalised through Uri.AbsoluteUri, which lowercases the
                    // scheme and host and drops a scheme's default port, so an address written
                    // with an upper-case host and an explicit default port matches the same
                    // address without them; the ignore-case comparison covers the path.
                    if (clientCache[index].RemoteAddress.Uri.AbsoluteUri.Equals(cachePath.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
                    {
                        // Closing comes before removal. disposeTimeSeriesClient swallows every
                        // close or abort error, so one bad channel cannot stop the scan.
                        disposeTimeSeriesClient(clientCache[index]);
                        // After RemoveAt the next item moves into the current index, so the index
                        // steps back to check it too.
                        clientCache.RemoveAt(index--);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a time series client specialized for a target service
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private IWCFTimeSeriesChannel GetTimeSeriesClient(string url)
        {
            // A pooled channel whose address matches as in DisposeClients is taken out of the pool
            // and returned. While it is checked out no other call can get it, and
            // releaseTimeSeriesClient puts it back. On a miss no channel is made here: a fresh
            // factory for the address is stored in channelFactoryIWCFTimeSeriesChannel and null is
            // returned, which tells CallTimeSeriesClient to create the channel from that factory.
            var cachePath = new Uri(url);
            lock (clientCache)
            {
                for (int index = 0; index < clientCache.Count; index++)
                {
                    if (clientCache[index].RemoteAddress.Uri.AbsoluteUri.Equals(cachePath.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
                    {
                        // Removing the channel from the pool before returning it gives each call
                        // its own channel; two concurrent calls to one service therefore use two
                        // channels.
                        var client = clientCache[index];
                        clientCache.RemoveAt(index);
                        return client;
                    }
                }
            }
            // The identity rules match LocatorChannel: an empty spnname adds no identity, "NTLM"
            // adds an empty SPN identity, and any other text is used as the SPN.
            try
            {
                //mdas address, spn name
                var endpointAddress =
                    string.IsNullOrEmpty(spnname) 
                    ? new EndpointAddress(cachePath)
                    : (spnname.Equals("NTLM") ?
                    new EndpointAddress(cachePath, EndpointIdentity.CreateSpnIdentity(""), new AddressHeaderCollection()) :
                    new EndpointAddress(cachePath, EndpointIdentity.CreateSpnIdentity(spnname), new AddressHeaderCollection()));

                // The endpoint name picks the binding, net.tcp or http per
                // WCFTimeSeriesEndpointName, while the URL comes from the tag source. The factory
                // field is shared by every call, so the CreateChannel that follows must use it
                // before another miss replaces it.
                channelFactoryIWCFTimeSeriesChannel =
                    appconfig != null
                    ? ConfigFactory.Create<IWCFTimeSeriesChannel>(WCFTimeSeriesEndpointName
                    , appconfig, endpointAddress)
                    : new ChannelFactory<IWCFTimeSeriesChannel>(WCFTimeSeriesEndpointName
                    , endpointAddress);
                
            }
            catch (InvalidOperationException)
            {
                // Rethrown the same way as the locator case, so an endpoint element that cannot be
                // used is reported by name.
                throw new ArgumentException(
                    String.Format("Endpoint {0} is not configured in web.config", WCFTimeSeriesEndpointName));
            }
            // Null means that no pooled channel existed and that the factory field now holds one
            // for this address.
            return null;
        }

        /// <summary>
        /// Releases a time series client back to the selection pool for reuse
        /// </summary>
        /// <param name="client"></param>
        private void releaseTimeSeriesClient(IWCFTimeSeriesChannel client)
        {
            // Appended to the end of the pool, where the next GetTimeSeriesClient for that address
            // finds it. CallTimeSeriesClient returns a channel here only after func has completed
            // without throwing.
            lock (clientCache)
            {
                clientCache.Add(client);
            }
        }

        /// <summary>
        /// Properly dispose of a client
        /// </summary>
        /// <param name="client"></param>
        private void disposeTimeSeriesClient(IWCFTimeSeriesChannel client)
        {
            // Null is ignored, which covers the case where CreateChannel threw and left the
            // caller's variable unset.
            if (client != null)
            {
                // A faulted WCF channel cannot be closed gracefully, so it is aborted; a channel
                // in any other state gets Close.
                if (client.State == CommunicationState.Faulted)
                {
                    try
                    {
                        client.Abort();
                    }
                    catch
                    {
                        // No op - if it won't close there is nothing much we can do here
                    }
                }
                else
                {
                    try
                    {
                        client.Close();
                    }
                    catch
                    {
                        // No op - if it won't close there is nothing much we can do here
                    }
                }
            }
        }

        /// <summary>
        /// This helper method offers a wrapper around a call to a time series client services. This method may get a cached time series client if 
        /// one is available. If this call fails, this method will attempt one retry with another client. This covers the case where there may be 
        /// a cached client since we have no way of verifying its connectivity. If the connection has simply gone dead because the channel wasn't used for 
        /// a long time, we would hit an exception on the first call, but a retry call should succeed.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="func"></param>
        private void CallTimeSeriesClient(string url, Action<IWCFTimeSeriesChannel> func)
        {
            // func runs once per attempt and may therefore run twice; anything it did before
            // throwing on the first attempt is not undone, so callers that add to shared lists see
            // those additions kept. The channel passed to func either comes from the pool or is
            // made from the factory GetTimeSeriesClient just prepared.
            var client = GetTimeSeriesClient(url);
            try
            {
                if (client == null)
                {
                    // Null from GetTimeSeriesClient means a pool miss; the factory it stored is
                    // used at once, before any other lookup can replace it.
                    client = channelFactoryIWCFTimeSeriesChannel.CreateChannel();
                }
                func(client);
                // Only a call that returned normally hands its channel back to the pool for reuse.
                releaseTimeSeriesClient(client);
                return;
            }
            catch (CommunicationException)
            {
                // After a CommunicationException every pooled channel to this URL is discarded, so
                // the retry below misses the pool and builds a fresh channel from a new factory.
                disposeTimeSeriesClient(client);
                //any of the clients in cache can be bad. DIspose all clients to the service
                DisposeClients(url);
            }
            catch (Exception)
            {
                // Other exceptions drop only this channel. Pooled channels to the same service
                // stay, and the retry may reuse one of them.
                disposeTimeSeriesClient(client);
            }

            // retry
            client = GetTimeSeriesClient(url);
            // Second and last attempt. Failures here get the same cleanup as above and are then
            // rethrown to the caller.
            try
            {
                if (client == null)
                {
                    client = channelFactoryIWCFTimeSeriesChannel.CreateChannel();
                }
                func(client);
                releaseTimeSeriesClient(client);
            }
                //catch communication exception only to dispose of the client, pass to actual caller.
            catch (CommunicationException)
            {
                disposeTimeSeriesClient(client);
                //any of the clients in cache can be bad. DIspose all clients to the service
                DisposeClients(url);
                throw;
            }
            //intentionally skipping releasing client.
            catch (Exception)
            {
                disposeTimeSeriesClient(client);
                throw;
            }
        }
        #endregion
        // The TagSourceInfo object holds configuration information that allows the client to query a specific tag source
        public class TagSourceInfo
        {
            /// <summary>
            /// Filled by getServices from each WCF service's tag source details. ServiceUrl is the
            /// Url or ExternalUrl of the owning service, chosen by UseHttpforTimeSeries, and is the
            /// key that every tag call groups its work by.
            /// </summary>
            public string TagSourceName { get; set; }
            public string ConnectionName { get; set; }
            public string PluginType { get; set; }
            public string DataServiceInstance { get; set; }
            public string Description { get; set; }
            public string Application { get; set; }
            public string ServiceUrl { get; set; }
            public string[] ContextNames { get; set; }
            public bool CanWrite { get; set; }
        }

        // The FindTagFilter object holds an item that can be used to pass one "query" to the FindTags method
        public class FindTagFilter
        {
            /// <summary>
            /// Pattern matching is on by default. Client browse needs both IsPatternMatch and
            /// EnableClientBrowse, so a new filter only needs EnableClientBrowse set to use it.
            /// </summary>
            public FindTagFilter()
            {
                IsPatternMatch = true;
            }
            /// <summary>
            /// Selects the service through the tag source lookup. For client browse it must also
            /// equal, case included, the prefix before ':' in the returned tag names, e.g. "Plant"
            /// for tags named "Plant:Temp01".
            /// </summary>
            public string TagSourceName { get; set; }
            public string[] NamePatterns { get; set; }
            public Dictionary<string, object> ContextFilters { get; set; }
            public bool IsPatternMatch { get; set; }
            /// <summary>
            /// When true together with IsPatternMatch, FindTags asks the service for the tag
            /// source's tags without patterns and matches NamePatterns locally as case-insensitive
            /// substrings instead of sending them to the service.
            /// </summary>
            public bool EnableClientBrowse { get; set; }
            /// <summary>
            /// Passed to the service unchanged for regular queries; client browse does not send
            /// MaxCount or SearchCriteria.
            /// </summary>
            public int? MaxCount { get; set; }
            public SearchPolicy? SearchCriteria { get; set; }
        }

        // The BrowseTagFilter object holds an item that can be used to pass one "query" to the BrowseTags method
        public class BrowseTagFilter : FindTagFilter
        {            
            /// <summary>
            /// SearchIndex, Facetsearch and TagPropertyNames are copied into the service's
            /// BrowseTags request with no local handling. EnableClientBrowse is not read when
            /// browsing.
            /// </summary>
            public int SearchIndex { get; set; }
            public PropertyValue[] Facetsearch { get; set; }
            public TagPropertyNames[] TagPropertyNames { get; set; }
        }

        // The TagInfo object holds information about a specific tag, discovered by calling the FindTags method
        public class TagInfo
        {
            /// <summary>
            /// Copied field for field from the service's tag details by FindTags and BrowseTags.
            /// </summary>
            public string Name { get; set; }
            public string Description { get; set; }
            public string Label { get; set; }
            public string Type { get; set; }
            public string UnitOfMeasure { get; set; }
            public DataAccessServiceClients.WCFTimeSeries.TimeRangeBehavior TimeRangeBehavior { get; set; }
            public IDictionary<string, object> Attributes { get; set; }
        }

        // The ClientServiceBrowseTagResponse object holds BrowseTags response Informations
        public class ClientServiceBrowseTagResponse
        {
            public IEnumerable<TagInfo> TagInfo { get; set; }
            /// <summary>
            /// Each service's reply replaces this value, so a browse spanning several services
            /// returns the index from the last service called.
            /// </summary>
            public Dictionary<string, int> SearchIndex { get; set; }
        }

        /// <summary>
        /// Built by getServices for each entity set an OData service reports. ServiceUrl is that
        /// service's URL after AdjustServiceURI, and EntityTypes maps type names to the property
        /// metadata the readers use to name properties and convert filter values.
        /// </summary>
        public class EntitySetInfo
        {
            public string EntitySetName { get; set; }
            public string ConnectionName { get; set; }
            public string PluginType { get; set; }
            public string DataServiceInstance { get; set; }
            public string Description { get; set; }
            public string Application { get; set; }
            public string ServiceUrl { get; set; }
            public IDictionary<string, EntityTypeInfo> EntityTypes { get; set; }
            /// <summary>
            /// Copied from the locator as reported.
            /// </summary>
            public bool IsRoot { get; set; }
            public bool IsHidden { get; set; }
        }

        /// <summary>
        /// Properties is keyed by property name; BatchReader converts filter values to the
        /// PropertyType found here, and NextProperty takes the property's display name from it.
        /// </summary>
        public class EntityTypeInfo
        {
            public string EntityTypeName { get; set; }
            public IDictionary<string, EntityPropertyInfo> Properties { get; set; }
        }

        /// <summary>
        /// PropertyType comes from Type.GetType on the reported type name, so it is null when that
        /// name does not resolve in this process. TargetSet is copied as reported.
        /// </summary>
        public class EntityPropertyInfo
        {
            public string PropertyName { get; set; }
            public PropertyKind Kind { get; set; }
            public Type PropertyType { get; set; }
            public string TargetSet { get; set; }
        }

        /// <summary>
        /// One group of tags that share time range, aggregation and unit settings. GroupID keys the
        /// group in the batched request sent to each service and comes back on every result, so it
        /// must be unique within one call.
        /// </summary>
        public class TimeSeriesGroupFilters
        {
            public DateTime? ClientTime { get; set; }
            public string GroupID { get; set; }
            public string[] ItemKeys { get; set; }
            /// <summary>
            /// StartTime, EndTime and ProcessingInterval are typed object and passed to the service
            /// unchanged, so which forms they accept is decided by the service.
            /// </summary>
            public object StartTime { get; set; }
            public object EndTime { get; set; }
            public string AggregationMethod { get; set; }
            public object ProcessingInterval { get; set; }
            public int MaxIntervals { get; set; }
            public bool IncludesBounds { get; set; }
            public int MaxRows { get; set; }
            public InterpolationType? InterpolationType { get; set; }
            public TimeRangeBehavior? TimeRangeBehavior { get; set; }
            public string UnitOfMeasure { get; set; }
            public UnitOfMeasurePolicy UnitOfMeasurePolicy { get; set; }
            public string DefaultUnitOfMeasure { get; set; }
        }

        /// <summary>
        /// UniqueItemKeys runs parallel to ItemKeys: entry i is the caller's identifier for
        /// ItemKeys[i], so it needs at least as many entries as ItemKeys.
        /// </summary>
        public class ExtendedTimeSeriesGroupFilters : TimeSeriesGroupFilters
        {
            public object[] UniqueItemKeys { get; set; }
        }

        /// <summary>
        /// Produced by the extended GetTimeSeriesValues, which copies every field of the plain
        /// result and adds the caller's identifier.
        /// </summary>
        public class ExtendedTimeSeriesGroupResults : TimeSeriesGroupResults
        {
            public object UniqueId { get; set; } //used to map multiple connections tags to the same data
        }

        /// <summary>
        /// One item's outcome within a group. An item key that no tag source owns comes back with
        /// ErrorInformation set and Values null; for items a service answered, ErrorInformation and
        /// Values are what that service returned.
        /// </summary>
        public class TimeSeriesGroupResults
        {
            public string GroupID { get; set; }
            public string ItemKey { get; set; }
            public string ErrorInformation { get; set; }
            public string UnitOfMeasure { get; set; }
            public List<TimeSeriesValue> Values { get; set; }
        }

        /// <summary>
        /// One sample mapped from the service's value type. Quality and HistorianQuality are
        /// converted by numeric cast, so their member values must stay in step with the service's
        /// enums.
        /// </summary>
        public class TimeSeriesValue
        {
            public DateTime Timestamp { get; set; }
            public TimeSpan Duration { get; set; }
            public object Value { get; set; }
            public Quality Quality { get; set; }
            public HistorianQuality HistorianQuality { get; set; }
            public string ErrorInformation { get; set; }
            public int? Confidence { get; set; }
        }

        /// <summary>
        /// ItemKey routes the write as reads are routed, by the tag source name before the first
        /// ':'. The request to a service is keyed by ItemKey, so the same key listed twice in one
        /// call makes the request dictionary throw ArgumentException.
        /// </summary>
        public class TimeSeriesWriteTag
        {
            public string ItemKey { get; set; }
            public IList<TimeSeriesWriteValue> Values { get; set; }
        }

        /// <summary>
        /// Cast field by field into the service's write value; Quality and HistorianQuality go
        /// across by numeric value.
        /// </summary>
        public class TimeSeriesWriteValue
        {
            public DateTime Timestamp { get; set; }
            public TimeSpan Duration { get; set; }
            public object Value { get; set; }
            public Quality Quality { get; set; }
            public HistorianQuality HistorianQuality { get; set; }
        }

        /// <summary>
        /// For a tag that no tag source owns, only ItemKey and Description are set. For written
        /// tags every field comes from the service, one status per entry the service reported.
        /// </summary>
        public class TimeSeriesWriteStatus
        {
            public string ItemKey { get; set; }
            public int Number { get; set; }
            public string Description { get; set; }
            public string Detail { get; set; }
            public DateTime Timestamp { get; set; }
            public object Value { get; set; }
        }

        /// <summary>
        /// Order matters: the values 0, 1 and 2 are cast to and from the service's Quality enum by
        /// number.
        /// </summary>
        public enum Quality
        {
            Good, Uncertain, Bad
        }

        /// <summary>
        /// Each member is a separate bit, so one sample can carry several at once, e.g. Calculated
        /// | Partial = 2 + 8 = 10.
        /// </summary>
        [Flags]
        public enum HistorianQuality
        {
            Raw = 1, Calculated = 2, Interpolated = 4, Partial = 8, ExtraData = 16, MultiValue = 32, NoData = 64, Conversion = 128, DataLost = 0x100
        }

        // Provides results tracking for ExtendedTimeSeriesGroupResults
        public class ResultTracker
        {

            /// <summary>
            /// Stores ident under "GroupID_ItemKey"; e.g. group "G1" and key "Plant:Temp" give
            /// "G1_Plant:Temp". A null ident records nothing, and tracking the same pair again
            /// overwrites the earlier identifier.
            /// </summary>
            public void Track(TimeSeriesGroupFilters filtergroup, string ItemKey, object ident)
            {
                // Track results
                if (ident != null)
                {
                    string identString = String.Format("{0}_{1}", filtergroup.GroupID, ItemKey);
                    identLookup[identString] = ident;
                }
            }

            /// <summary>
            /// Rebuilds the same key from the result. With nothing tracked it returns null; once
            /// any pair has been tracked, a result whose pair was never tracked makes the
            /// dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public object GetIdent(TimeSeriesGroupResults result)
            {
                // Get result
                if (identLookup != null && identLookup.Count > 0)
                {
                    string identString = String.Format("{0}_{1}", result.GroupID, result.ItemKey);
                    return identLookup[identString];
                }
                return null;
            }

            private Dictionary<string, object> identLookup = new Dictionary<string, object>();
        }

        #region "ConstructorsWCF"
        /// <summary>
        /// Instantiates a ClientServices instance using the default locator endpoint defined in the app.config
        /// </summary>
        public ClientServices()
        {
            // Getting master dataaccess service endpoint from app.config 
            MasterEndpointName = "DataAccessServiceLocatorEndPoint";
            // Setting default timeseries endpoint to net.tcp
            WCFTimeSeriesEndpointName = "NetTcp_IWCFTimeSeries";
            // Locator results are reused for one minute before getServices asks the locator again.
            ServiceCacheRetention = TimeSpan.FromMinutes(1);
            // Reads the locator address and SPN from the endpoint element named above and throws
            // when no element has that name.
            GetEndPointInformation();
        }
        /// <summary>
        /// Instantiates a ClientServices instance using an endpoint defined in the given configuration file
        /// </summary>
        /// <param name="masterDataAccessServiceEndpoint">A valid endpoint defined in the configuration file</param>
        /// <param name="configpath">The path of the configuration file</param>
        public ClientServices(string masterDataAccessServiceEndpoint, string configpath)
        {
            // A null or empty endpoint name falls back to the default locator endpoint name.
            MasterEndpointName = string.IsNullOrEmpty(masterDataAccessServiceEndpoint) ? "DataAccessServiceLocatorEndPoint" : masterDataAccessServiceEndpoint;
            // Setting default timeseries endpoint to net.tcp
            WCFTimeSeriesEndpointName = "NetTcp_IWCFTimeSeries";
            ServiceCacheRetention = TimeSpan.FromMinutes(1);
            // Loading configuration file
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            // The named file takes the place of the process configuration for the endpoint lookup
            // below and for every channel factory this instance creates.
            fileMap.ExeConfigFilename = configpath;
            appconfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            GetEndPointInformation();
        }

        /// <summary>
        /// Instantiates a ClientServices instance which communicates to a locator service at the given address and 
        /// using the given SPN
        /// </summary>
        /// <param name="masterDataAccessServiceEndPointAddress">The address of the locator service</param>
        /// <param name="spnName">The SPN to use, or "NTLM" to use NTLM security instead</param>
        public ClientServices(Uri masterDataAccessServiceEndPointAddress, string spnName)
        {
            MasterEndpointName = "DataAccessServiceLocatorEndPoint";
            // Setting default timeseries endpoint to net.tcp
            WCFTimeSeriesEndpointName = "NetTcp_IWCFTimeSeries";
            ServiceCacheRetention = TimeSpan.FromMinutes(1);                        
            // No configuration lookup here: address and SPN come straight from the arguments, and
            // channel factories later find their endpoint elements by name in the process
            // configuration, since no file was loaded.
            MasterDataAccessServiceAddress = masterDataAccessServiceEndPointAddress;
            // "NTLM" makes channels use an empty SPN identity; null or empty uses none.
            SPNName = spnName;
        }

        /// <summary>
        /// Instantiates a ClientServices instance using an endpoint defined in the app.config
        /// </summary>
        /// <param name="masterDataAccessServiceEndpoint">A valid endpoint defined in app.config</param>
        public ClientServices(string masterDataAccessServiceEndpoint)
        {
            // Getting master dataaccess service endpoint from app.config 
            MasterEndpointName = masterDataAccessServiceEndpoint;
            // Setting default timeseries endpoint to net.tcp
            WCFTimeSeriesEndpointName = "NetTcp_IWCFTimeSeries";
            // The name must match an endpoint element exactly; unlike the two-string constructor,
            // no default is put in place of a null or empty name.
            ServiceCacheRetention = TimeSpan.FromMinutes(1);
            GetEndPointInformation();
        }

        /// <summary>
        /// Instantiates a ClientServices instance using the default locator endpoint defined in the app.config
        /// </summary>
        /// <param name="UseHttpforTimeSeries">Whether time series services are reached over http</param>
        public ClientServices(bool UseHttpforTimeSeries)
        {
            // Getting master dataaccess service endpoint from app.config 
            MasterEndpointName = "DataAccessServiceLocatorEndPoint";
            ServiceCacheRetention = TimeSpan.FromMinutes(1);
            // Runs before the transport is chosen. The check in the UseHttpforTimeSeries setter
            // still passes afterwards because no service list or pooled channel exists yet.
            GetEndPointInformation();

            // True goes through the property, whose setter switches the endpoint name to
            // Http_IWCFTimeSeries; false keeps the net.tcp endpoint name set below.
            if (UseHttpforTimeSeries)
            {
                //Updating endpoint to use http
                this.UseHttpforTimeSeries = UseHttpforTimeSeries;
                return;
            }
            // Using NetTcp if UseHttpforTimeSeries is false
            WCFTimeSeriesEndpointName = "NetTcp_IWCFTimeSeries";
        }
        /// <summary>
        /// Instantiates a ClientServices instance using an endpoint defined in the app.config
        /// </summary>
        /// <param name="masterDataAccessServiceEndpoint">A valid endpoint defined in app.config</param>
        /// <param name="UseHttpforTimeSeries">Whether time series services are reached over http</param>
        public ClientServices(string masterDataAccessServiceEndpoint, bool UseHttpforTimeSeries)
        {
            // Getting master dataaccess service endpoint from app.config 
            MasterEndpointName = masterDataAccessServiceEndpoint;
            // Setting default timeseries endpoint to http
            WCFTimeSeriesEndpointName = "Http_IWCFTimeSeries";
            ServiceCacheRetention = TimeSpan.FromMinutes(1);
            GetEndPointInformation();

            // The http endpoint name set above is kept only when the flag is true; false replaces
            // it with the net.tcp name below.
            if (UseHttpforTimeSeries)
            {
                //Updating endpoint to use http
                this.UseHttpforTimeSeries = UseHttpforTimeSeries;
                return;
            }
            // Using NetTcp if UseHttpforTimeSeries is false
            WCFTimeSeriesEndpointName = "NetTcp_IWCFTimeSeries";
        }
        #endregion
        // constructor properties
        public String MasterEndpointName { get; private set; }
        private Uri masterDataAccessServiceAddress;
        /// <summary>
        /// Locator address. getServices also reads its host and port so that AdjustServiceURI can
        /// rewrite OData service URLs that point to another machine.
        /// </summary>
        public Uri MasterDataAccessServiceAddress
        {
            get
            {
                return masterDataAccessServiceAddress;
            }
            set
            {
                // Like SPNName and UseHttpforTimeSeries, this can only change before the first
                // service list is loaded or the first channel is pooled.
                checkEndpointConfigAllowed();
                masterDataAccessServiceAddress = value;
            }
        }
        private string spnname;
        public string SPNName 
        {            
            get
            {                
                return spnname;
            }
            set
            {
                checkEndpointConfigAllowed();
                spnname = value;
            }
        }
        private bool _useHttpforTimeSeries;
        /// <summary>
        /// When true, WCF tag sources and time series reads use each service's ExternalUrl instead
        /// of its Url.
        /// </summary>
        public bool UseHttpforTimeSeries
        {
            get
            {
                return _useHttpforTimeSeries;
            }
            set
            {
                checkEndpointConfigAllowed();
                _useHttpforTimeSeries = value;
                this.WCFTimeSeriesEndpointName = "Http_IWCFTimeSeries";
            }
        }
        /// <summary>
        /// Throws if the client has already been activated
        /// </summary>
        private void checkEndpointConfigAllowed()
        {
            // The client counts as activated once getServices has stored a non-empty service list
            // or any channel sits in the pool. From then on endpoint settings are refused, since
            // pooled channels and cached tag source URLs were built from the current ones.
            lock (clientCache)
            {
                if (clientCache.Count > 0 ||
                    (services != null && services.Count > 0))
                {
                    throw new Exception("Endpoint configuration can not be changed after client has been activated");
                }
            }
        }
               
        /// <summary>
        /// Endpoint element name for time series factories; it picks the binding, while each call
        /// supplies the address. It has no activation check and takes effect at the next pool miss.
        /// </summary>
        public string WCFTimeSeriesEndpointName { get; set; }
        /// <summary>
        /// How long one locator result is reused; getServices moves the expiry forward by this
        /// amount each time it starts a refresh.
        /// </summary>
        public TimeSpan ServiceCacheRetention { get; set; }
        /// <summary>
        /// Set only by the configuration-file constructor; when present it replaces the process
        /// configuration for endpoint lookups and channel factories.
        /// </summary>
        private Configuration appconfig;
        //cache detailed information about service configuration, tag sources
        private IList<DataAccessServiceClients.MasterDataAccessService.DataAccessService> services;
        // Tag Sources
        private IDictionary<String, TagSourceInfo> tagSources;
        // Entity Sets
        private List<EntitySetInfo> entitySetList;

        // Cache time series clients. they are tied to a specific service, make sure this is not transfered between services, even if they are the same type.
        private List<IWCFTimeSeriesChannel> clientCache = new List<IWCFTimeSeriesChannel>();
        /// <summary>
        /// MinValue makes the first getServices call refresh at once.
        /// </summary>
        private DateTime expireServiceCache = DateTime.MinValue;
        /// <summary>
        /// Held for the whole refresh, so only one thread at a time queries the locator and
        /// rebuilds the caches; code reading the cached collections does not take it.
        /// </summary>
        private object getServicesLock = new object();

        // Client used for querying the master DataAccessService
        private IDataAccessServiceLocatorChannel getServicesClient;
        private ChannelFactory<IWCFTimeSeriesChannel> _channelFactoryIWCFTimeSeriesChannel;
        /// <summary>
        /// Holds the factory built by the latest pool miss; CallTimeSeriesClient creates its
        /// channel from it right after that miss.
        /// </summary>
        private ChannelFactory<IWCFTimeSeriesChannel> channelFactoryIWCFTimeSeriesChannel
        {
            get
            {
                return _channelFactoryIWCFTimeSeriesChannel;
            }
            set
            {
                _channelFactoryIWCFTimeSeriesChannel = value;
            }
        }

        /// <summary>
        /// Gets a JSON reader over all the entities of an entity set
        /// </summary>
        /// <param name="entityset">The entity set name</param>
        /// <returns>A reader, or null when the entity set is not known</returns>
        public JSON.NET.JsonReader GetJsonReaderForEntitySet(string entityset)
        {
            // Same as passing a null query: the reader is given the bare entity set URL.
            return GetJsonReaderForEntitySet(entityset, null);
        }

        /// <summary>
        /// Gets a JSON reader over the entities of an entity set matching a query
        /// </summary>
        /// <param name="entityset">The entity set name</param>
        /// <param name="query">An optional OData query string</param>
        /// <returns>A reader, or null when the entity set is not known</returns>
        public JSON.NET.JsonReader GetJsonReaderForEntitySet(string entityset, string query)
        {
            // The entity sets are listed first, as the EntitySets property does. The name is
            // compared without regard to case.
            getServices();
            // Names match ignoring case in the current culture. FirstOrDefault takes the first
            // match in locator order when several services report the same set name.
            var entitySetInfo = entitySetList.Where(es => es.EntitySetName.Equals(entityset, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            if (entitySetInfo == null)
            {
                return null;
            }
            string url = entitySetInfo.ServiceUrl + "/" + entitySetInfo.EntitySetName;
            // With service URL S, set "Orders" and query "$top=5", the reader gets
            // "S/Orders?$top=5". The query is appended as given, without any encoding.
            return new JSON.NET.JsonReader(!string.IsNullOrEmpty(query) ? url + "?" + query : url);
        }
        
        /// <summary>
        /// Gets the tag sources supported by the services
        /// </summary>
        public IEnumerable<TagSourceInfo> TagSources
        {
            get
            {
                getServices();
                // Returns the live value view of the cached dictionary. A later refresh puts a new
                // dictionary in the field, so an enumerable handed out earlier keeps showing the
                // old tag sources.
                return tagSources.Values.AsEnumerable();
            }
        }

        /// <summary>
        /// Browse tags - Return search results
        /// </summary>
        /// <param name="filter">BrowseTagFilter object</param>
        /// <returns>ClientServiceBrowseTagResponse object</returns>
        public ClientServiceBrowseTagResponse BrowseTags(BrowseTagFilter filter)
        {
            // Wraps the single filter so it takes the same per-service path as a set of filters.
            return this.BrowseTags(new[] { filter });
        }
        /// <summary>
        /// Browse tags - Return search results
        /// </summary>
        /// <param name="filters">a set of queries to execute</param>
        /// <returns>ClientServiceBrowseTagResponse object</returns>
        public ClientServiceBrowseTagResponse BrowseTags(IEnumerable<BrowseTagFilter> filters)
        {
            // Starts with an empty TagInfo list, so a call whose filters match no tag source
            // returns an empty result with SearchIndex null.
            ClientServiceBrowseTagResponse ClientServiceResponse = new ClientServiceBrowseTagResponse();
            ClientServiceResponse.TagInfo = new List<TagInfo>();
            var return_list = new List<TagInfo>();
            // Filters naming an unknown tag source are dropped without any error entry. The lookup
            // refreshes the service cache, and because the query is lazy it runs during the
            // grouping below.
            var BrowseFilters = filters.Where(f => GetTagSourceInfo(f.TagSourceName) != null);
            if (BrowseFilters != null)
            {
                // Filters are grouped by their tag source's service URL, so each service gets one
                // BrowseTags request carrying all of its filters.
                foreach (IGrouping<string, BrowseTagFilter> service in BrowseFilters.GroupBy(f => GetTagSourceInfo(f.TagSourceName) != null ? GetTagSourceInfo(f.TagSourceName).ServiceUrl
                                                                                    : string.Empty))
                {
                    // Every field of the local filter is copied except EnableClientBrowse. Results
                    // from all services go into one shared list, in the order the services are
                    // called.
                    CallTimeSeriesClient(service.Key, client =>
                    {
                        var BrowseTagsFilter = new List<DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter>();
                        foreach (var filter in service)
                        {
                            BrowseTagsFilter.Add(new DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter()
                            {
                                TagSource = filter.TagSourceName,
                                NamePatterns = filter.NamePatterns,
                                ContextFilters = filter.ContextFilters,
                                IsPatternMatch = filter.IsPatternMatch,
                                MaxCount = filter.MaxCount,
                                SearchCriteria = filter.SearchCriteria,
                                SearchIndex = filter.SearchIndex,
                                FacetSearch = filter.Facetsearch,
                                TagPropertyNames = filter.TagPropertyNames
                            });
                        }
                        var request = new DataAccessServiceClients.WCFTimeSeries.BrowseTagsRequestMessage()
                        {
                            BrowseTagsFilterList = BrowseTagsFilter.ToArray()
                        };
                        var response = client.BrowseTags(request);

                        foreach (var tagDetail in response.TagDetails.TagDetailList)
                        {
                            return_list.Add(new TagInfo()
                            {
                                Name = tagDetail.Name,
                                Description = tagDetail.Description,
                                Label = tagDetail.Label,
                                TimeRangeBehavior = tagDetail.TimeRangeBehavior,
                                Type = tagDetail.Type,
                                UnitOfMeasure = tagDetail.UnitOfMeasure,
                                Attributes = tagDetail.Attributes
                            });
                        }
                        // Each service's reply overwrites SearchIndex, so with filters on several
                        // services the index from the last one called is returned.
                        ClientServiceResponse.SearchIndex = response.TagDetails.SearchIndex;
                        ClientServiceResponse.TagInfo = return_list;
                        return;
                    }
                    );
                }
            }
            return ClientServiceResponse;
        }
        /// <summary>
        /// Executes a query to return a list of available tags matching the specified criteria
        /// </summary>
        /// <param name="filter">A FindTagFilter object defining the conditions for the tag query</param>
        /// <returns>A collection of TagInfo objects describing the requested tags</returns>
        public IEnumerable<TagInfo> FindTags(FindTagFilter filter)
        {
            // Select all available results
            return this.FindTags(new[] { filter });
        }

        /// <summary>
        /// Executes a query to return a list of available tags matching the specified criteria
        /// </summary>
        /// <param name="filters">A set of FindTagFilter object defining the conditions for the tag query</param>
        /// <returns>A collection of TagInfo objects describing the requested tags</returns>
        public IEnumerable<TagInfo> FindTags(IEnumerable<FindTagFilter> filters)
        {
            // Results from every service are appended to one list in service order, with regular
            // query results before client-browse matches for each service; duplicates are not
            // removed.
            var return_list = new List<TagInfo>();
            // Query each service that is needed for the response, using the appropriate filters
            IEnumerable<IGrouping<String, FindTagFilter>> serviceFilter = filters.Where(f => GetTagSourceInfo(f.TagSourceName) != null)
                .GroupBy<FindTagFilter, string>(f => GetTagSourceInfo(f.TagSourceName) != null ? GetTagSourceInfo(f.TagSourceName).ServiceUrl
                                                : string.Empty);
            foreach (IGrouping<string, FindTagFilter> service in serviceFilter)
            {
                //Query Clients for client-enabled patterns
                var clientBrowseEnabledFilters = service.Where(i => i.IsPatternMatch && i.EnableClientBrowse);
                //Non-Client-enabled filters
                var clientBrowseNotEnabledFilters = service.Except(clientBrowseEnabledFilters);
                // Start with regular queries
                CallTimeSeriesClient(service.Key, client =>
                {
                    // Regular filters pass through with their patterns, context filters, MaxCount
                    // and SearchCriteria; matching them is left to the service.
                    var findTagFilters = new List<DataAccessServiceClients.WCFTimeSeries.FindTagFilter>();
                    foreach (var filter in clientBrowseNotEnabledFilters)
                    {
                        findTagFilters.Add(new DataAccessServiceClients.WCFTimeSeries.FindTagFilter()
                        {
                            TagSource = filter.TagSourceName,
                            NamePatterns = filter.NamePatterns,
                            ContextFilters = filter.ContextFilters,
                            IsPatternMatch = filter.IsPatternMatch,
                            MaxCount = filter.MaxCount,
                            SearchCriteria = filter.SearchCriteria
                        });
                    }

                    DataAccessServiceClients.WCFTimeSeries.FindTagsRequestMessage request = new DataAccessServiceClients.WCFTimeSeries.FindTagsRequestMessage()
                    {
                        FindTagFilterList = findTagFilters.ToArray()
                    };
                    var response = client.FindTags(request);
                    foreach (var tagDetail in response.TagDetailList)
                    {
                        return_list.Add(new TagInfo()
                        {
                            Name = tagDetail.Name,
                            Description = tagDetail.Description,
                            Label = tagDetail.Label,
                            TimeRangeBehavior = tagDetail.TimeRangeBehavior,
                            Type = tagDetail.Type,
                            UnitOfMeasure = tagDetail.UnitOfMeasure,
                            Attributes = tagDetail.Attributes
                        });
                    }
                }
                );

                //Now handle client browse
                CallTimeSeriesClient(service.Key, client =>
                {
                    // For client browse the service is sent one pattern-match filter per distinct
                    // TagSourceName with no NamePatterns, MaxCount or SearchCriteria, and the tags
                    // it returns are filtered here.
                    var findTagFilters = new List<DataAccessServiceClients.WCFTimeSeries.FindTagFilter>();

                    // Find root tag sources for browse
                    foreach (var item in from i in clientBrowseEnabledFilters
                                         group i by i.TagSourceName into g
                                         select g)
                    {
                        findTagFilters.Add(new DataAccessServiceClients.WCFTimeSeries.FindTagFilter()
                        {
                            TagSource = item.Key,
                            IsPatternMatch = true
                        });
                    }

                    DataAccessServiceClients.WCFTimeSeries.FindTagsRequestMessage request = new DataAccessServiceClients.WCFTimeSeries.FindTagsRequestMessage()
                    {
                        FindTagFilterList = findTagFilters.ToArray() // client-browse enabled catsources
                    };

                    var FindTagsResult = client.FindTags(request);

                    // Process queries
                    foreach (var tags in FindTagsResult.TagDetailList.GroupBy(i =>
                    {
                        //Getting catalog names
                        string catalog = string.Empty;
                        // Returned tags are grouped by the text before their first ':', e.g.
                        // "Plant:Temp01" groups under "Plant". A name without ':' groups under the
                        // empty string and matches only filters whose TagSourceName is empty.
                        int delimiter = i.Name.IndexOf(":");
                        if (delimiter != -1)
                        {
                            catalog = i.Name.Substring(0, delimiter);
                        }
                        return catalog;
                    }))
                    {
                        // Patterns come from every client-browse filter whose TagSourceName equals
                        // the group key with an ordinal comparison, so case must match here even
                        // though the tag source lookup ignores case.
                        foreach (string pattern in from f in clientBrowseEnabledFilters
                                                   where f.TagSourceName.Equals(tags.Key)//catalog
                                                   select f.NamePatterns into patterns
                                                   from p in patterns
                                                   select p)
                        {
                            // Patterns are plain substrings, compared after ToLower on both sides:
                            // "temp" matches "Plant:Temp01", while "*" matches only text
                            // containing a literal asterisk.
                            string lowerPattern = pattern.ToLower(); // Case insensitivity

                            // Emulate sql-like select based on string matches
                            foreach (var tag in tags)
                            {

                                // A tag is kept when the pattern occurs in any of Name,
                                // Description, Label, the name of its TimeRangeBehavior, Type or
                                // UnitOfMeasure; only when every test fails does continue skip it.
                                // A tag matching two patterns is added twice.
                                if (string.IsNullOrEmpty(tag.Name) || tag.Name.ToLower().Contains(lowerPattern) == false)
                                {
                                    if (string.IsNullOrEmpty(tag.Description) || tag.Description.ToLower().Contains(lowerPattern) == false)
                                    {
                                        if (string.IsNullOrEmpty(tag.Label) || tag.Label.ToLower().Contains(lowerPattern) == false)
                                        {
                                            if (tag.TimeRangeBehavior.ToString().ToLower().Contains(lowerPattern) == false)
                                            {
                                                if (string.IsNullOrEmpty(tag.Type) || tag.Type.ToLower().Contains(lowerPattern) == false)
                                                {
                                                    if (string.IsNullOrEmpty(tag.UnitOfMeasure) || tag.UnitOfMeasure.ToLower().Contains(lowerPattern) == false)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Add results
                                return_list.Add(new TagInfo()
                                {
                                    Name = tag.Name,
                                    Description = tag.Description,
                                    Label = tag.Label,
                                    TimeRangeBehavior = tag.TimeRangeBehavior,
                                    Type = tag.Type,
                                    UnitOfMeasure = tag.UnitOfMeasure,
                                    Attributes = tag.Attributes
                                });
                            }
                        }
                    }
                }
                );
            }

            return return_list;
        }

        /// <summary>
        /// Gets a list of supported aggregate functions for a time series data source
        /// </summary>
        /// <param name="tagsource">The data item to query</param>
        /// <returns>A list of aggregates functions.</returns>
        public IEnumerable<string> GetSupportedAggregations(string tagsource)  
        {
            // Stays empty when the tag source is unknown or the service returns no aggregation
            // list.
            IEnumerable<string> return_enumerator = Enumerable.Empty<string>();
            TagSourceInfo tag = GetTagSourceInfo(tagsource);
            if (tag != null)
            {
                CallTimeSeriesClient(tag.ServiceUrl, client =>
                {
                    // The tag source name given by the caller goes into the request's ItemKey
                    // field as is.
                    var request = new DataAccessServiceClients.WCFTimeSeries.GetSupportedAggregationsRequestMessage()
                    {
                        ItemKey = tagsource
                    };

                    var aggregations = client.GetSupportedAggregations(request);
                    if (aggregations != null)
                    {
                        if (aggregations.SupportedAggregations != null)
                        {
                            return_enumerator = aggregations.SupportedAggregations.AsEnumerable();
                        }
                    }
                }
                );
            }
            return return_enumerator;
        }


        /// <summary>
        /// Gets the entity sets supported
        /// </summary>
        public IEnumerable<EntitySetInfo> EntitySets
        {
            get
            {
                // Refreshes first. The list can hold the same set name more than once when several
                // services report it.
                getServices();
                return entitySetList.AsEnumerable();
            }
        }

        /// <summary>
        /// This method queries time series data for one or more items. This method is flexible in terms of how many items are requested,
        /// from which services the data is being requested from, and if one or more selection criteria is being used for the item set.
        /// </summary>
        /// <param name="filters">A collection of item queries to process.</param>
        /// <returns>A collection of results based on the item queries.</returns>
        public IEnumerable<TimeSeriesGroupResults> GetTimeSeriesValues(IList<TimeSeriesGroupFilters> filters)
        {
            // This is an iterator: nothing, not even the service lookup, runs until the caller
            // enumerates. Error entries for item keys that no tag source owns are yielded first,
            // before any service is called.
            foreach (var filter in filters)
            {
                foreach (var itemKey in filter.ItemKeys)
                {
                    if (GetTagSourceInfo(itemKey) == null)
                    {
                        yield return new TimeSeriesGroupResults()
                        {
                            GroupID = filter.GroupID,
                            ErrorInformation = "The tag does not belong to any registered tag source",
                            ItemKey = itemKey
                        };
                    }
                }
            }

            // Every known service is visited in locator order, and ReadFromService skips a service
            // that owns none of the requested tags. Results come back grouped by service, not in
            // request order.
            var service_results = new List<TimeSeriesGroupResults>[services.Count];
            for (var index = 0; index < services.Count; index++)
            {
                var service = services[index];
                // All services are called before the first service result is yielded, so an
                // exception from any service ends the enumeration without any service results.
                service_results[index] = ReadFromService(service, filters);
            }
            for (var index = 0; index < services.Count; index++)
            {
                if (service_results[index] != null)
                {
                    foreach (var generic_response in service_results[index])
                    {
                        yield return generic_response;
                    }
                }
            }
        }

        /// <summary>
        /// This method queries time series data for one or more items. This method is flexible in terms of how many items are requested,
        /// from which services the data is being requested from, and if one or more selection criteria is being used for the item set.
        /// </summary>
        /// <param name="filters">A collection of item queries to process.</param>
        /// <returns>A collection of results based on the item queries.</returns>
        public IEnumerable<ExtendedTimeSeriesGroupResults> GetTimeSeriesValues(IList<ExtendedTimeSeriesGroupFilters> filters)
        {
            // Create a structure that we can used to map results correctly at the end
            List<TimeSeriesGroupFilters> dataQuery = new List<TimeSeriesGroupFilters>();

            // Build a list of ItemKeys and associated user ids
            Dictionary<string, Dictionary<string, object>> groupIdKeyTracker = new Dictionary<string, Dictionary<string, object>>();

            // Build queries for processor
            foreach (var filter in filters)
            {
                // Maps each ItemKey of this group to the caller's identifier. A repeated item key
                // within one group makes Add throw, and a UniqueItemKeys array shorter than
                // ItemKeys throws IndexOutOfRangeException.
                Dictionary<string, object> ltracker = new Dictionary<string, object>();

                for (int index = 0; index < filter.ItemKeys.Length; index++)
                {
                    ltracker.Add(filter.ItemKeys[index], filter.UniqueItemKeys[index]);
                }

                // A GroupID repeated across filters also throws here; results are matched back by
                // GroupID, so ids must be unique.
                groupIdKeyTracker.Add(filter.GroupID, ltracker);
                dataQuery.Add(filter);
            }

            // Perform processing
            foreach (var timeSeries in GetTimeSeriesValues(dataQuery))
            {
                // Extract ident and add store along with values
                object ident = groupIdKeyTracker[timeSeries.GroupID][timeSeries.ItemKey];
                // The lookup by GroupID and then ItemKey also covers the error entries for unowned
                // tags, since those carry both. Results whose identifier is null are dropped
                // instead of returned without one.
                if (ident != null)
                {
                    yield return new ExtendedTimeSeriesGroupResults()
                    {
                        ErrorInformation = timeSeries.ErrorInformation,
                        GroupID = timeSeries.GroupID,
                        ItemKey = timeSeries.ItemKey,
                        UnitOfMeasure = timeSeries.UnitOfMeasure,
                        Values = timeSeries.Values,
                        UniqueId = ident
                    };
                }

            }
        }

        /// <summary>
        /// This method facilitates the decomposition of a client request into a service specific request
        /// </summary>
        /// <param name="service">Service to build the request for</param>
        /// <param name="filters">the overall filter criteria to apply</param>
        /// <returns></returns>
        private List<TimeSeriesGroupResults> ReadFromService(DataAccessServiceClients.MasterDataAccessService.DataAccessService service, IList<TimeSeriesGroupFilters> filters)
        {
            // A null service entry contributes nothing to the results.
            if (service == null)
            {
                return null;
            }
            BatchGetTimeSeriesValuesRequestMessage request = null;

            // One GetTimeSeriesValueFilter per group, holding only those of the group's tags that
            // this service owns; groups with none of its tags are left out.
            foreach (var serviceFilters in filters)
            {
                var tagsToQuery = new List<string>();
                foreach (var itemKey in serviceFilters.ItemKeys)
                {
                    var tagInfo = GetTagSourceInfo(itemKey);
                    if (tagInfo != null)
                    {
                        // A tag belongs to this service when its tag source URL equals either the
                        // service's Url or its ExternalUrl, so it matches whichever of the two
                        // getServices stored. The comparison is ordinal and case-sensitive.
                        if (service.Url.Equals(tagInfo.ServiceUrl) || service.ExternalUrl.Equals(tagInfo.ServiceUrl))
                        {
                            tagsToQuery.Add(itemKey);
                        }
                    }
                }

                if (tagsToQuery.Count > 0)
                {
                    // The request is created only when the first matching tag is found, so a
                    // service that owns no requested tags gets no call.
                    if (request == null)
                    {
                        request = new BatchGetTimeSeriesValuesRequestMessage()
                        {
                            Filters = new Dictionary<string, GetTimeSeriesValueFilter>()
                        };
                    }
                    // Keyed by GroupID, so two groups with the same id make Add throw
                    // ArgumentException.
                    request.Filters.Add(serviceFilters.GroupID, new GetTimeSeriesValueFilter()
                    {
                        ClientTime = serviceFilters.ClientTime,
                        AggregationMethod = serviceFilters.AggregationMethod,
                        DefaultUnitOfMeasure = serviceFilters.DefaultUnitOfMeasure,
                        EndTime = serviceFilters.EndTime,
                        IncludesBounds = serviceFilters.IncludesBounds,
                        InterpolationType = serviceFilters.InterpolationType,
                        ItemKeys = tagsToQuery.ToArray(),
                        MaxIntervals = serviceFilters.MaxIntervals,
                        MaxRows = serviceFilters.MaxRows,
                        ProcessingInterval = serviceFilters.ProcessingInterval,
                        StartTime = serviceFilters.StartTime,
                        TimeRangeBehavior = serviceFilters.TimeRangeBehavior,
                        UnitOfMeasure = serviceFilters.UnitOfMeasure,
                        UnitOfMeasurePolicy = serviceFilters.UnitOfMeasurePolicy
                    });
                }
            }

            if (request == null)
            {
                return null;
            }

            BatchGetTimeSeriesValuesResponseMessage response = null;
            var endpointUrl = string.Empty;
            // The call goes to the same kind of address the tag source URLs were built from:
            // ExternalUrl under http, Url otherwise.
            if (UseHttpforTimeSeries)
            {
                endpointUrl = service.ExternalUrl;
            }
            else
            {
                endpointUrl = service.Url;
            }

            CallTimeSeriesClient(endpointUrl, client =>
            {
                // The response is captured by the closure. If CallTimeSeriesClient's second
                // attempt also fails, its exception reaches the caller and nothing is returned.
                response = client.BatchGetTimeSeriesValues(request);
            }
            );

            if (response == null)
            {
                return null; // If result is null return null
            }

            var all_results = new List<TimeSeriesGroupResults>();
            // Results are flattened group by group: every item list of every group becomes one
            // TimeSeriesGroupResults tagged with the group key taken from the response.
            foreach (KeyValuePair<string, TimeSeriesValueList[]> value_set in response.TimeSeriesValueLists)
            {
                var groupId = value_set.Key;
                // Iterate through result
                foreach (var result_set in value_set.Value)
                {
                    // Return results
                    List<TimeSeriesValue> item_values = null;
                    // A null value list from the service stays null rather than becoming an empty
                    // list.
                    if (result_set.Values != null)
                    {
                        // Quality and HistorianQuality are converted by numeric cast, so a bit
                        // combination such as Raw | Partial, value 9, comes across unchanged.
                        item_values = result_set.Values.Select(v => new TimeSeriesValue()
                        {
                            Timestamp = v.Timestamp,
                            Duration = v.Duration,
                            ErrorInformation = v.ErrorInformation,
                            Quality = (Quality)v.Quality,
                            HistorianQuality = (HistorianQuality)v.HistorianQuality,
                            Confidence = v.Confidence,
                            Value = v.Value
                        }).ToList();
                    }

                    all_results.Add(new TimeSeriesGroupResults()
                    {
                        GroupID = groupId,
                        ItemKey = result_set.ItemKey,
                        ErrorInformation = result_set.ErrorInformation,
                        UnitOfMeasure = result_set.UnitOfMeasure,
                        Values = item_values
                    });
                }
            }
            return all_results;
        }
        /// <summary>
        /// Writes timeseries values for the given tags
        /// </summary>
        /// <param name="taglist">A list of tags to write the tag values that have to be saved</param>
        /// <returns>A list of TimeSeriesWriteStatus instances to denote the status of the write of each tag</returns>
        public IEnumerable<TimeSeriesWriteStatus> WriteTimeSeriesValues(IList<TimeSeriesWriteTag> taglist)
        {
            // Like reads, this is an iterator: nothing is written until enumeration starts, and
            // statuses for tags that no tag source owns are yielded before any write is sent.
            var tagsbyservice = new Dictionary<string, List<TimeSeriesWriteTag>>();
            var goodtaglist = new List<TimeSeriesWriteTag>();

            // Query each service that is needed for the response, using the appropriate filters
            foreach (var tag in taglist)
            {
                var ts = GetTagSourceInfo(tag.ItemKey);
                if (ts == null)
                {
                    // skip to the end
                    var result = new TimeSeriesWriteStatus()
                    {
                        ItemKey = tag.ItemKey,
                        Description = "The tag does not belong to any registered tag source",
                    };
                    yield return result;
                }
                else
                {
                    List<TimeSeriesWriteTag> servicetags;
                    // Tags are bucketed by the exact service URL of their tag source, giving one
                    // write request per service URL.
                    if (!tagsbyservice.TryGetValue(ts.ServiceUrl, out servicetags))
                    {
                        servicetags = new List<TimeSeriesWriteTag>();
                        tagsbyservice.Add(ts.ServiceUrl, servicetags);
                    }
                    servicetags.Add(tag);
                    goodtaglist.Add(tag);
                }
            }

            // This local array of service URLs hides the field of the same name within this
            // method.
            string[] services = tagsbyservice.Keys.ToArray();
            var service_results = new List<TimeSeriesWriteStatus>[services.Length];
            for (int index = 0; index < tagsbyservice.Count; index++)
            {
                var service = services[index];
                var servicetags = tagsbyservice[service];
                // Every service is written before any status is yielded. A failure writing to one
                // service throws out of the enumeration, and services after it in the loop are not
                // written.
                service_results[index] = WriteToService(service, servicetags);
            }
            for (int index = 0; index < tagsbyservice.Count; index++)
            {
                var generic_response = service_results[index];
                if (generic_response != null)
                {
                    foreach (var response in generic_response)
                    {
                        yield return response;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the tags' values to a given service
        /// </summary>
        /// <param name="serviceKey">The DataAccessService (a realtime data service) to which the tag values have to be written</param>
        /// <param name="tags">A list of tags (by name)to write against the given service</param>
        /// <returns>A list of write statuses representing the status of each tag that has been sought to be saved</returns>
        private List<TimeSeriesWriteStatus> WriteToService(string serviceKey, List<TimeSeriesWriteTag> tags)
        {
            var request = new WriteTimeSeriesValuesRequestMessage()
            {
                TimeSeriesTagWriteValueList = new Dictionary<string, TimeSeriesWriteValueList>()
            };

            // One request entry per tag, keyed by ItemKey, so a tag listed twice in one call makes
            // Add throw ArgumentException. Each value is cast into the service's write value type.
            foreach (var taglistdata in tags)
            {
                var writevalues = new TimeSeriesWriteValueList();
                writevalues.Values = taglistdata
                        .Values
                        .Select(v => new DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValue()
                        {
                            Timestamp = v.Timestamp,
                            Duration = v.Duration,
                            Quality = (DataAccessServiceClients.WCFTimeSeries.Quality)v.Quality,
                            HistorianQuality = (DataAccessServiceClients.WCFTimeSeries.HistorianQuality)v.HistorianQuality,
                            Value = v.Value
                        }).ToArray();
                request.TimeSeriesTagWriteValueList.Add(taglistdata.ItemKey, writevalues);
            }
            WriteTimeSeriesValuesResponseMessage responses = null;
            // Goes through the pooled, retrying call, so a write whose first attempt failed is
            // sent again on the second.
            CallTimeSeriesClient(serviceKey, client =>
            {
                responses = client.WriteTimeSeriesValues(request);
            });

            var timeSeriesWritesStatus = new List<TimeSeriesWriteStatus>();
            // A null reply or an empty status map yields an empty list; otherwise each status
            // entry for a tag becomes one result carrying that tag's key.
            if (responses != null && responses.TimeSeriesWriteStatusLists.Count() > 0)
            {
                foreach (var response in responses.TimeSeriesWriteStatusLists)
                {
                    // Iterate through result and add to write status list
                    foreach (var write_status in response.Value.Statuses)
                    {
                        timeSeriesWritesStatus.Add(new TimeSeriesWriteStatus()
                        {
                            ItemKey = response.Key,
                            Description = write_status.Description,
                            Detail = write_status.Detail,
                            Number = write_status.Number,
                            Timestamp = write_status.Timestamp,
                            Value = write_status.Value
                        });
                    }
                }
            }
            return timeSeriesWritesStatus;
        }

        /// <summary>
        /// Gets a tag source information for a given string
        /// </summary>
        /// <param name="tagitem">The string to look for the tag source</param>
        /// <returns>A TagSourceInfo instance</returns>
        private TagSourceInfo GetTagSourceInfo(string tagitem)
        {
            // Refreshes the locator cache first, so any tag lookup can trigger a locator call once
            // the retention has passed.
            getServices();
            // find source using catalog and tag source
            // for now we are searching with assumption that : is a catalog delimiter
            var source = tagitem;
            // Only the text before the first ':' names the tag source: "Historian:Area1:Temp"
            // looks up "Historian", and a key without ':' is used whole. The dictionary ignores
            // case, so "historian" finds the same entry.
            int index = source.IndexOf(":");
            if (index != -1)
            {
                source = tagitem.Substring(0, index);
            }
            TagSourceInfo info;
            if (tagSources.TryGetValue(source, out info))
            {
                return info;
            }
            return null;
        }

        private void getServices()
        {
            // Each cached collection is built in a local variable and assigned to its field only
            // after the whole reply has been read.
            lock (getServicesLock)
            {
                //for performance reasons dont query locator on every call
                if (DateTime.UtcNow > expireServiceCache)
                {
                    // The expiry moves forward before the locator is called, so when the call
                    // fails or returns nothing the old cache stays in use and no new attempt is
                    // made until the retention passes again.
                    expireServiceCache = DateTime.UtcNow.Add(ServiceCacheRetention);

                    // services
                    var services = new List<DataAccessServiceClients.MasterDataAccessService.DataAccessService>();
                    // Tag Sources
                    var tagSources = new Dictionary<string, TagSourceInfo>(StringComparer.InvariantCultureIgnoreCase);
                    // Entity Sets
                    List<EntitySetInfo> entitySetList = new List<EntitySetInfo>();

                    // Get from master     
                    if (getServicesClient != null && getServicesClient.State != CommunicationState.Opened)
                    {
                        // The locator channel is kept between refreshes while it stays Opened; in
                        // any other state it is disposed and replaced by a channel from a new
                        // factory.
                        DisposeChannelClient(getServicesClient);
                        getServicesClient = null;
                    }

                    if (getServicesClient == null)
                    {
                        getServicesClient = LocatorChannel.CreateChannel();
                    }

                    GetServicesResponseMessage response = null;
                    try
                    {
                        // One retry with a new channel on CommunicationException. A second failure
                        // leaves response null and the method returns with the cache unchanged;
                        // exceptions of other types propagate and release the lock.
                        response = getServicesClient.GetServices(new GetServicesRequestMessage());
                    }
                    catch (CommunicationException)
                    {
                        DisposeChannelClient(getServicesClient);
                        getServicesClient = LocatorChannel.CreateChannel();

                        try
                        {
                            response = getServicesClient.GetServices(new GetServicesRequestMessage());
                        }
                        catch (CommunicationException)
                        {
                            // The disposed channel stays in the field; since it is no longer
                            // Opened, the next refresh replaces it.
                            DisposeChannelClient(getServicesClient);
                        }
                    }
                    if (response == null || response.DataAccessServiceInfo == null)
                    {
                        return;
                    }

                    //masterdataaccessor configured machine
                    var masterDASHostName = MasterDataAccessServiceAddress.Host;
                    // The locator's own host and port are used by AdjustServiceURI to rewrite
                    // OData service URLs that point to another machine.
                    var masterDASPortNo = MasterDataAccessServiceAddress.Port;

                    //this machine
                    var currentMachineName = System.Environment.MachineName;
                    foreach (var d in response.DataAccessServiceInfo)
                    {
                        // Every entry is kept in the service list whatever its type, so
                        // ReadFromService and QueryHandler can search it.
                        services.Add(d);
                        string url;
                        // Only WCF time series entries switch to ExternalUrl under http; OData
                        // entries start from Url.
                        if (UseHttpforTimeSeries && d.ServiceType == Constants.ServiceWCFType)  
                        {
                            url = d.ExternalUrl;
                        }
                        else
                        {
                            url = d.Url;
                        }
                        // An ordinal match on ServiceType. An entry of any other type is listed
                        // but adds neither tag sources nor entity sets.
                        if (Constants.ServiceWCFType.Equals(d.ServiceType))
                        {
                            // Tag source information
                            if (d.TagSourceDetails != null)
                            {
                                foreach (var source in d.TagSourceDetails)
                                {
                                    // Assigned through the indexer, so when two services report
                                    // the same tag source name, ignoring case, the one later in
                                    // the locator reply wins.
                                    tagSources[source.TagSource]
                                        = new DataAccessServiceClientLibrary.ClientServices.TagSourceInfo()
                                    {
                                        TagSourceName = source.TagSource,
                                        DataServiceInstance = d.DataAccessInstanceName,
                                        ServiceUrl = url,
                                        Description = source.Description,
                                        Application = source.Application,
                                        ConnectionName = source.ConnectionName,
                                        ContextNames = source.ContextNames,
                                        CanWrite = source.CanWrite,
                                        PluginType = source.PluginType
                                    };
                                }
                            }
                        }
                        else if (Constants.ServiceODataType.Equals(d.ServiceType)
                            && d.EntitySetNames != null && d.EntitySetDetails != null)
                        {
                            // OData URLs go through AdjustServiceURI; WCF URLs are used as the
                            // locator reports them.
                            url = AdjustServiceURI(d.Url, masterDASHostName, masterDASPortNo, currentMachineName);
                            // Iterate through entity sets and register with local instance
                            foreach (var entityset in d.EntitySetDetails)
                            {
                                // Every reported entity set becomes its own entry. EntityTypes and
                                // Properties are keyed by name, so a type or property name
                                // reported twice within one set makes ToDictionary throw.
                                EntitySetInfo entitySetInfo = new EntitySetInfo()
                                {
                                    EntitySetName = entityset.EntitySet,
                                    DataServiceInstance = d.DataAccessInstanceName,
                                    ServiceUrl = url,
                                    ConnectionName = entityset.ConnectionName,
                                    Description = entityset.Description,
                                    Application = entityset.Application,
                                    IsHidden = entityset.IsHidden,
                                    IsRoot = entityset.IsRoot,
                                    PluginType = entityset.PluginType,
                                    EntityTypes = entityset.EntityTypes.ToDictionary(et => et.EntityTypeName, et => new EntityTypeInfo()
                                        {
                                            EntityTypeName = et.EntityTypeName,
                                            Properties = et.Properties.ToDictionary(p => p.PropertyName, p => new EntityPropertyInfo()
                                            {
                                                PropertyName = p.PropertyName,
                                                PropertyType = ConvertType(p.PropertyType),
                                                Kind = p.Kind,
                                                TargetSet = p.TargetSet
                                            })
                                        }
                                    )
                                };
                                entitySetList.Add(entitySetInfo);
                            }
                        }
                    }


                    // Update cache
                    this.services = services;
                    // Because the fields are replaced only after the loop, a reply that throws
                    // midway leaves the previous cache intact.
                    this.tagSources = tagSources;
                    this.entitySetList = entitySetList;
                }
            }
        }

        /// <summary>
        /// If the registered URL of a service points to a host other than the current machine,
        /// its host and port are replaced with the ones used to reach the locator service.
        /// </summary>
        /// <param name="serviceUri"></param>
        /// <param name="masterDASHostName"></param>
        /// <param name="masterDASPortNo"></param>
        /// <param name="currentMachineName"></param>
        /// <returns></returns>
        private string AdjustServiceURI(string serviceUri,
            string masterDASHostName, int masterDASPortNo, string currentMachineName)
        {
            // Resolve service URI
            if (!string.IsNullOrEmpty(serviceUri))
            {
                // A non-empty URL must parse as an absolute Uri or the constructor throws; null or
                // empty input comes back unchanged.
                var serviceUrl = new Uri(serviceUri);
                var serviceHostName = serviceUrl.Host;
                if (!string.IsNullOrEmpty(serviceHostName)
                    //Url points to a host other than the current machine
                    && serviceHostName.Equals(currentMachineName, StringComparison.CurrentCultureIgnoreCase) == false
                    && !string.IsNullOrEmpty(masterDASHostName))
                {
                    //replace the managed service's host and port with the ones used in the locator service
                    return new UriBuilder(serviceUrl)
                    {
                        Host = masterDASHostName,
                        Port = masterDASPortNo
                    }.ToString();
                }
            }
            return serviceUri;
        }
        /// <summary>
        /// Properly dispose of a locator client
        /// </summary>
        /// <param name="client"></param>
        private void DisposeChannelClient(IDataAccessServiceLocatorChannel client)
        {
            // Follows the same rule as disposeTimeSeriesClient, aborting a faulted channel and
            // disposing any other, with every error swallowed; the argument must not be null.
            if (client.State == CommunicationState.Faulted)
            {
                try
                {
                    client.Abort();
                }
                catch
                {
                    //do nothing
                }
            }
            else
            {
                try
                {
                    client.Dispose();
                }
                catch
                {
                    //do nothing
                }
            }
        }

        /// <summary>
        /// Reads the client endpoints of system.serviceModel from the loaded file or the process
        /// configuration, takes the first one whose name equals MasterEndpointName exactly, and
        /// copies its address and, when set, its SPN. It must run before getServices, which needs
        /// the address.
        /// </summary>
        private void GetEndPointInformation()
        {
            // Resolve address from config file
            var config = appconfig != null
                ? appconfig.GetSection("system.serviceModel/client")
                : ConfigurationManager.GetSection("system.serviceModel/client");

            ClientSection clientSection = (ClientSection)config;

            foreach (ChannelEndpointElement t in clientSection.Endpoints)
            {
                if (t.Name != MasterEndpointName)
                {
                    continue;
                }
                // Goes through the activation-checked setter; the check passes because
                // constructors call this before any lookup.
                MasterDataAccessServiceAddress = t.Address;
                if (t.Identity != null &&
                    !string.IsNullOrEmpty(t.Identity.ServicePrincipalName.Value))
                {
                    SPNName = t.Identity.ServicePrincipalName.Value;
                }
                return;
            }
            // Without a matching endpoint the instance has no locator address, so construction
            // fails here.
            throw new Exception("No endpoint configuration found for " + MasterEndpointName);
        }
        /// <summary>
        /// Type.GetType needs a name it can resolve, such as "System.Int32" or an
        /// assembly-qualified name; otherwise it returns null and the property's PropertyType stays
        /// null.
        /// </summary>
        private Type ConvertType(string strtype)
        {
            return Type.GetType(strtype);
        }


        #region IDisposable Members       
        /// <summary>
        /// Closes every pooled time series channel and empties the pool under its lock. Channels
        /// checked out by a running call are not in the pool; that call releases or disposes them
        /// itself.
        /// </summary>
        private void DisposeAllClients()
        {
            lock (clientCache)
            {
                for (int index = 0; index < clientCache.Count; index++)
                {
                    disposeTimeSeriesClient(clientCache[index]);
                }
                clientCache.Clear();
            }
        }
        /// <summary>
        /// Releases the pooled time series channels; the cached service, tag source and entity set
        /// lists stay as they are.
        /// </summary>
        public void Dispose()
        {
            DisposeAllClients();
        }

        #endregion


        #region "OData Queries"

        /// <summary>
        /// Constructs an empty batch query
        /// </summary>
        /// <returns></returns>
        public OData.QueryHandler CreateQuery()
        {
            // Refreshed before the handler exists because readers later use entitySetList directly
            // without refreshing it.
            getServices();
            // An empty batch; queries and parameters are added to the handler's Batch before
            // Execute is called.
            return new OData.QueryHandler(this, new OData.QueryBatch() { Parameters = new List<OData.QueryParameter>(), Queries = new List<OData.Query>() });
        }

        /// <summary>
        /// Constructs a for a batch processor command
        /// </summary>
        /// <param name="batch"></param>
        /// <returns></returns>
        public OData.QueryHandler CreateQuery(ClientServices.OData.QueryBatch batch)
        {
            getServices();
            // The batch is used as passed; its parameters are checked and converted when Execute
            // creates the reader.
            return new OData.QueryHandler(this, batch);
        }

        /// <summary>
        /// Constructs a query for a single resource
        /// </summary>
        /// <param name="type">The storage type of the resource identified by querykey</param>
        /// <param name="querykey">An identifier used to locate the servicing data repository</param>
        /// <param name="filter">An option filter to apply to the overall results</param>
        /// <returns></returns>
        public OData.QueryHandler CreateQuery(QueryType type, string querykey, string filter)
        {
            getServices();
            // Only Custom and EntitySet are accepted here; TagSource and DataService throw
            // NotSupportedException in the handler.
            return new OData.QueryHandler(this, type, querykey, filter);
        }
        /// <summary>
        /// Constructs a query for a service operation
        /// </summary>
        /// <param name="operation">The service operation to call</param>
        /// <param name="type">The storage type of the resource identified by querykey</param>
        /// <param name="querykey">An identifier used to locate the servicing data repository</param>
        /// <param name="filter">An option filter to apply to the overall results</param>
        /// <returns></returns>
        public OData.QueryHandler CreateOperation(string operation, QueryType type, string querykey, string filter)
        {
            getServices();
            // Builds the URL base/operation with an optional ?filter, where the base is chosen by
            // type as the handler constructor describes.
            return new OData.QueryHandler(this, operation, type, querykey, filter);
        }


        public OData.QueryHandler CreateQuery(string url)
        {
            getServices();
            // A full URL read as a single query with no entity set, so no metadata is loaded and
            // rows are not typed.
            return new OData.QueryHandler(this, QueryType.Custom, url, null);
        }

        /// <summary>
        /// Gets the metadata model of a service, caching it by url
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private IEdmModel getModel(string url)
        {
            Microsoft.Data.Edm.IEdmModel model;
            // One metadata document per service URL, fetched from url + "/$metadata" on first use
            // and kept for the life of this instance. A failed fetch is not cached: null is
            // returned and the next call tries again.
            if (!models.TryGetValue(url, out model))
            {
                using (ODataMessageReader metadataReader = ClientServices.CreateReader(url + "/$metadata", null))
                {
                    if (metadataReader != null)
                    {
                        model = metadataReader.ReadMetadataDocument();
                        models.Add(url, model);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Sends a GET with OData version headers and the process's default credentials and wraps
        /// the reply. Any failure, including an HTTP error status that GetResponse raises as a
        /// WebException, is written to the console and returned as null.
        /// </summary>
        private static ODataMessageReader CreateReader(string url, IEdmModel model)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(url));
                // DataServiceVersion names the version of this request and MaxDataServiceVersion
                // the highest version the reply may use.
                req.Headers.Add("DataServiceVersion", "2.0");
                req.Headers.Add("MaxDataServiceVersion", "3.0");
                req.Credentials = CredentialCache.DefaultCredentials;
                HTTPClientResponseMessage responseMessage = new HTTPClientResponseMessage((HttpWebResponse)req.GetResponse());

                if (model == null)
                {
                    return new ODataMessageReader(responseMessage);
                }
                else
                {
                    return new ODataMessageReader(responseMessage, new ODataMessageReaderSettings(), model);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception creating reader: {0}", e.Message);
                System.Console.WriteLine("{0}", e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Keyed by the service URL exactly as passed, so the same service reached through two
        /// spellings of its URL is fetched twice.
        /// </summary>
        private Dictionary<string, IEdmModel> models = new Dictionary<string, IEdmModel>();
        private Dictionary<string, IEdmModel> entitySetToModel = new Dictionary<string, IEdmModel>();

        /// <summary>
        /// OData query definitions, entities and readers
        /// </summary>
        public class OData
        {
            /// <summary>
            /// Constants used for stirng formatting OData filters
            /// </summary>
            public static String[] FilterOperatorStrings = new string[] { "", "=", "!=", ">", ">=", "<", "<=", "StartsWith", "EndsWith", "Contains" };

            /// <summary>
            /// A set of parameters and queries that can be executed together and stored as XML
            /// </summary>
            public class QueryBatch
            {
                /// <summary>
                /// Loads a batch from its XML representation
                /// </summary>
                /// <param name="xdoc"></param>
                /// <returns></returns>
                public static QueryBatch FromXml(XDocument xdoc)
                {
                    // Reads the layout ToXml writes: root attributes Name and Description,
                    // Parameter elements under Parameters and Query elements under Queries, either
                    // container being optional. Each child is validated as it is read, so one bad
                    // entry fails the whole load.
                    if (xdoc == null)
                    {
                        throw new ArgumentNullException("xdoc");
                    }
                    if (xdoc.Root == null)
                    {
                        throw new ArgumentNullException("Batch node");
                    }
                    QueryBatch batch = new QueryBatch();
                    // Uses the string overload, so an absent attribute reads as empty text.
                    batch.Name = GetAttribute<string>(xdoc.Root, "Name", "");
                    batch.Description = GetAttribute<string>(xdoc.Root, "Description", "");
                    XElement parameters = xdoc.Root.Element("Parameters");
                    if (parameters != null)
                    {
                        foreach (XElement parameter in parameters.Elements("Parameter"))
                        {
                            batch.Parameters.Add(QueryParameter.FromXml(parameter));
                        }
                    }
                    XElement queries = xdoc.Root.Element("Queries");
                    if (queries != null)
                    {
                        foreach (XElement query in queries.Elements("Query"))
                        {
                            batch.Queries.Add(Query.FromXml(query));
                        }
                    }
                    return batch;
                }

                /// <summary>
                /// Saves the batch to its XML representation
                /// </summary>
                /// <returns></returns>
                public XDocument ToXml()
                {
                    // The root always gets both containers, even when they are empty, so FromXml
                    // reads back the same shape.
                    XDocument xdoc = new XDocument(new XElement("Batch"));
                    xdoc.Root.SetAttributeValue("Description", Description);
                    xdoc.Root.SetAttributeValue("Name", Name);
                    XElement parameters = new XElement("Parameters");
                    xdoc.Root.Add(parameters);
                    foreach (var parameter in Parameters)
                    {
                        // Each item's ToXml validates it first, so one invalid parameter or query
                        // makes saving throw.
                        parameters.Add(parameter.ToXml());
                    }
                    XElement queries = new XElement("Queries");
                    xdoc.Root.Add(queries);
                    foreach (var query in Queries)
                    {
                        queries.Add(query.ToXml());
                    }
                    return xdoc;
                }

                /// <summary>
                /// Absent or non-boolean text gives defval. Parsing ignores case, so "TRUE" reads
                /// as true while "yes" falls back to defval.
                /// </summary>
                internal static bool GetAttribute(XElement element, string name, bool defval)
                {
                    string value = GetAttribute<string>(element, name, null);
                    if (value == null)
                    {
                        return defval;
                    }
                    bool result;
                    if (bool.TryParse(value, out result))
                    {
                        return result;
                    }
                    return defval;
                }

                /// <summary>
                /// Blank or non-integer text gives defval: "5" gives 5, while "5.0" or " " give
                /// defval.
                /// </summary>
                internal static int GetAttribute(XElement element, string name, int defval)
                {
                    string value = GetAttribute<string>(element, name, null);
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return defval;
                    }
                    int result;
                    if (int.TryParse(value, out result))
                    {
                        return result;
                    }
                    return defval;
                }

                /// <summary>
                /// Returns defval only when the attribute is absent. A present attribute gives its
                /// text when T is string, and Type.GetType of its text when T is Type, which is
                /// null if the name does not resolve.
                /// </summary>
                internal static T GetAttribute<T>(XElement element, string name, T defval) where T : class
                {
                    Type type = typeof(T);
                    XAttribute attribute = element.Attribute(name);
                    if (attribute == null)
                    {
                        return defval;
                    }
                    switch (type.Name)
                    {
                        case "String":
                            return attribute.Value as T;
                        case "Boolean":
                            return (object)bool.Parse(attribute.Value) as T;
                        case "Int32":
                            return (object)int.Parse(attribute.Value) as T;
                        case "Type":
                            return Type.GetType(attribute.Value) as T;
                        default:
                            return default(T);
                    }
                }

                public string Name { get; set; }
                public string Description { get; set; }
                /// <summary>
                /// Public fields created empty, so FromXml can add to them directly.
                /// </summary>
                public List<QueryParameter> Parameters = new List<QueryParameter>();
                public List<Query> Queries = new List<Query>();
            }

            /// <summary>
            /// A named, typed value that filters of a batch can refer to
            /// </summary>
            public class QueryParameter
            {
                /// <summary>
                /// Backing field read directly by Convert.ChangeType in FromXml; the Type property
                /// reads it but gives string when it is null.
                /// </summary>
                private Type type;

                internal static QueryParameter FromXml(XElement element)
                {
                    QueryParameter parameter = new QueryParameter();
                    parameter.Name = QueryBatch.GetAttribute<string>(element, "Name", "");
                    parameter.Description = QueryBatch.GetAttribute<string>(element, "Description", "");
                    parameter.Required = QueryBatch.GetAttribute(element, "Required", false);
                    // Defaults to "System.String". The name must resolve through Type.GetType, so
                    // types outside the core library need an assembly-qualified name.
                    string typeName = QueryBatch.GetAttribute<string>(element, "Type", "System.String");
                    parameter.Type = Type.GetType(typeName);
                    string value = QueryBatch.GetAttribute<string>(element, "Value", "");
                    // A present value is converted with the invariant culture, e.g. Type
                    // System.Double with Value "1.5" gives 1.5 whatever the machine's decimal
                    // separator. An empty Value leaves Value null.
                    if (value != "")
                    {
                        parameter.Value = System.Convert.ChangeType(value, parameter.type, CultureInfo.InvariantCulture);
                    }
                    parameter.Validate();
                    return parameter;
                }

                internal XElement ToXml()
                {
                    Validate();
                    // Value is written with the invariant culture so FromXml reads back the same
                    // value; null is written as empty text, which FromXml reads back as null.
                    return new XElement("Parameter",
                        new XAttribute("Name", Name),
                        new XAttribute("Description", Description),
                        new XAttribute("Required", Required),
                        new XAttribute("Type", Type.FullName),
                        new XAttribute("Value", Value == null ? "" : System.Convert.ToString(Value, CultureInfo.InvariantCulture)));
                }

                internal void Validate()
                {
                    // Name must be present and not blank; a null Description becomes empty so
                    // ToXml can write it.
                    if (string.IsNullOrWhiteSpace(Name))
                    {
                        throw new ArgumentNullException("Parameter.Name");
                    }
                    if (Type == null)
                    {
                        throw new ArgumentNullException("Parameter.Type");
                    }
                    if (Description == null)
                    {
                        Description = "";
                    }
                }

                public string Name { get; set; }
                public string Description { get; set; }
                public bool Required { get; set; }
                public object Value { get; set; }
                /// <summary>
                /// Falls back to string when unset, so a parameter without a type behaves as text.
                /// </summary>
                public Type Type
                {
                    get
                    {
                        if (type == null)
                        {
                            type = typeof(string);
                        }
                        return type;
                    }
                    set
                    {
                        type = value;
                    }
                }
            }

            /// <summary>
            /// A query against one entity set
            /// </summary>
            public class Query
            {
                /// <summary>
                /// Public field used when building $orderby; its XML attribute is OrderByDesc.
                /// </summary>
                public bool OrderDesc;

                internal static Query FromXml(XElement element)
                {
                    Query query = new Query();
                    query.Name = QueryBatch.GetAttribute<string>(element, "Name", "");
                    query.EntitySet = QueryBatch.GetAttribute<string>(element, "EntitySet", "");
                    query.ODataQuery = QueryBatch.GetAttribute<string>(element, "ODataQuery", "");
                    // The XML attribute for Top is named "Take". Both default to 0, which adds no
                    // $skip or $top to the URL.
                    query.Skip = QueryBatch.GetAttribute(element, "Skip", 0);
                    query.Top = QueryBatch.GetAttribute(element, "Take", 0);
                    query.Description = QueryBatch.GetAttribute<string>(element, "Description", "");
                    query.OrderDesc = QueryBatch.GetAttribute(element, "OrderByDesc", false);
                    string orderBy = QueryBatch.GetAttribute<string>(element, "OrderBy", "");
                    if (!string.IsNullOrWhiteSpace(orderBy))
                    {
                        // Comma-separated names become list entries as written, e.g.
                        // "Customer.Name,Date" gives two entries; nothing is trimmed, and dots
                        // become '/' only when the URL is built.
                        query.OrderBy = orderBy.Split(',').ToList();
                    }
                    string expansions = QueryBatch.GetAttribute<string>(element, "Expansions", "");
                    if (!string.IsNullOrWhiteSpace(expansions))
                    {
                        query.Expansions = expansions.Split(',').ToList();
                    }
                    // Validated before Selects and Statements are read, so the ODataQuery check
                    // here sees only attribute settings; ToXml validates again with everything
                    // present.
                    query.Validate();
                    XElement selects = element.Element("Selects");
                    if (selects != null)
                    {
                        foreach (XElement select in selects.Elements("Select"))
                        {
                            query.Selects.Add(SelectClause.FromXml(select));
                        }
                    }
                    XElement statements = element.Element("Statements");
                    if (statements != null)
                    {
                        foreach (XElement statement in statements.Elements("Statement"))
                        {
                            query.Statements.Add(FilterStatement.FromXml(statement));
                        }
                    }
                    return query;
                }

                internal XElement ToXml()
                {
                    Validate();
                    string expansions = "";
                    if (Expansions != null)
                    {
                        expansions = string.Join(",", Expansions);
                    }
                    // Writes the same attribute names FromXml reads, including "Take" for Top,
                    // with OrderBy and Expansions comma-joined.
                    XElement element = new XElement("Query",
                        new XAttribute("Name", Name),
                        new XAttribute("EntitySet", EntitySet),
                        new XAttribute("ODataQuery", ODataQuery),
                        new XAttribute("Skip", Skip),
                        new XAttribute("Take", Top),
                        new XAttribute("Description", Description),
                        new XAttribute("Expansions", expansions),
                        new XAttribute("OrderBy", string.Join(",", OrderBy)),
                        new XAttribute("OrderByDesc", OrderDesc));
                    // Selects are written only when present, while the Statements element is
                    // written even when empty.
                    if (Selects != null && Selects.Count > 0)
                    {
                        XElement selects = new XElement("Selects");
                        element.Add(selects);
                        foreach (var select in Selects)
                        {
                            selects.Add(select.ToXml());
                        }
                    }
                    XElement statements = new XElement("Statements");
                    element.Add(statements);
                    foreach (var statement in Statements)
                    {
                        statements.Add(statement.ToXml());
                    }
                    return element;
                }

                /// <summary>
                /// Name and EntitySet are required. Null Description, ODataQuery and OrderBy are
                /// replaced by empty values so ToXml can write them.
                /// </summary>
                private void Validate()
                {
                    if (string.IsNullOrWhiteSpace(Name))
                    {
                        throw new ArgumentNullException("Query.Name");
                    }
                    if (string.IsNullOrWhiteSpace(EntitySet))
                    {
                        throw new ArgumentNullException("Query.EntitySet");
                    }
                    if (Description == null)
                    {
                        Description = "";
                    }
                    if (ODataQuery == null)
                    {
                        ODataQuery = "";
                    }
                    if (OrderBy == null)
                    {
                        OrderBy = new List<string>();
                    }
                    // A raw ODataQuery replaces every other URL option, so it cannot be combined
                    // with them; e.g. ODataQuery "$top=5" together with Skip 10 throws here.
                    if (!string.IsNullOrWhiteSpace(ODataQuery))
                    {
                        if ((Expansions != null && Expansions.Count > 0)
                            || (OrderBy != null && OrderBy.Count > 0)
                            || (Selects != null && Selects.Count > 0)
                            || (Statements != null && Statements.Count > 0)
                            || Skip > 0 || Top > 0)
                        {
                            throw new Exception("Queries with ODataQuery set can have no other settings beides EntitySet");
                        }
                    }
                }

                public string Name { get; set; }
                public string EntitySet { get; set; }
                public string ODataQuery { get; set; }
                public int Skip { get; set; }
                public int Top { get; set; }
                public string Description { get; set; }
                /// <summary>
                /// When set, BatchReader only considers entity sets hosted by the data service
                /// instance of this name; the name has no XML attribute.
                /// </summary>
                public string DataServiceInstance { get; set; }
                /// <summary>
                /// Expansions, Selects and OrderBy entries use '.' between path steps, which
                /// becomes '/' in the URL.
                /// </summary>
                public List<string> Expansions = new List<string>();
                public List<FilterStatement> Statements = new List<FilterStatement>();
                public List<SelectClause> Selects = new List<SelectClause>();
                public List<string> OrderBy = new List<string>();
            }

            /// <summary>
            /// A property to select in a query
            /// </summary>
            public class SelectClause
            {
                /// <summary>
                /// Absent attributes read as empty text; a blank Property is only rejected when the
                /// clause is written back.
                /// </summary>
                internal static SelectClause FromXml(XElement element)
                {
                    return new SelectClause()
                    {
                        Property = QueryBatch.GetAttribute<string>(element, "Property", ""),
                        Alias = QueryBatch.GetAttribute<string>(element, "Alias", "")
                    };
                }

                internal XElement ToXml()
                {
                    Validate();
                    return new XElement("Select",
                        new XAttribute("Property", Property),
                        new XAttribute("Alias", Alias));
                }

                private void Validate()
                {
                    if (string.IsNullOrWhiteSpace(Property))
                    {
                        throw new ArgumentNullException("Select.Property");
                    }
                    if (Alias == null)
                    {
                        Alias = "";
                    }
                }

                /// <summary>
                /// Only Property goes into the $select option; Alias is read and written with the
                /// XML.
                /// </summary>
                public string Property { get; set; }
                public string Alias { get; set; }
            }

            /// <summary>
            /// A group of filters that are combined with "and"; statements are combined with "or"
            /// </summary>
            public class FilterStatement
            {
                /// <summary>
                /// Description is normalised before the filters are read; each filter is validated
                /// as it is loaded.
                /// </summary>
                internal static FilterStatement FromXml(XElement element)
                {
                    FilterStatement statement = new FilterStatement();
                    statement.Description = QueryBatch.GetAttribute<string>(element, "Description", "");
                    statement.Validate();
                    XElement filters = element.Element("Filters");
                    if (filters != null)
                    {
                        foreach (XElement filter in filters.Elements("Filter"))
                        {
                            statement.Filters.Add(FilterClause.FromXml(filter));
                        }
                    }
                    return statement;
                }

                internal XElement ToXml()
                {
                    Validate();
                    XElement element = new XElement("Statement", new XAttribute("Description", Description));
                    XElement filters = new XElement("Filters");
                    element.Add(filters);
                    foreach (var filter in Filters)
                    {
                        filters.Add(filter.ToXml());
                    }
                    return element;
                }

                internal void Validate()
                {
                    if (Description == null)
                    {
                        Description = "";
                    }
                }

                public string Description { get; set; }
                public List<FilterClause> Filters = new List<FilterClause>();
            }

            /// <summary>
            /// A single comparison of a property with a value or a parameter
            /// </summary>
            public class FilterClause
            {
                /// <summary>
                /// Reads one comparison: PropertyName, Operator, Description, and either
                /// ParameterName or a typed Value.
                /// </summary>
                internal static FilterClause FromXml(XElement element)
                {
                    FilterClause filter = new FilterClause();
                    filter.PropertyName = QueryBatch.GetAttribute<string>(element, "PropertyName", "");
                    filter.ParameterName = QueryBatch.GetAttribute<string>(element, "ParameterName", "");
                    filter.Description = QueryBatch.GetAttribute<string>(element, "Description", "");
                    FilterOperator filterOperator;
                    // Parsed by enum name or number, e.g. "GreaterThan" or "3". An absent
                    // attribute yields Unset, and unparsable text leaves the default Unset as
                    // well; Validate rejects both.
                    if (Enum.TryParse<FilterOperator>(QueryBatch.GetAttribute<string>(element, "Operator", "Unset"), out filterOperator))
                    {
                        filter.Operator = filterOperator;
                    }
                    // A clause either refers to a batch parameter or carries its own value. With
                    // no ParameterName the value is converted from text by ValueType with the
                    // invariant culture, e.g. ValueType "System.Int32" and Value "42" give 42.
                    if (string.IsNullOrWhiteSpace(filter.ParameterName))
                    {
                        filter.ParameterName = null;
                        string typeName = QueryBatch.GetAttribute<string>(element, "ValueType", "System.String");
                        Type valueType = Type.GetType(typeName);
                        if (valueType == null)
                        {
                            // ValueType must resolve through Type.GetType, or loading the clause
                            // fails.
                            throw new Exception("Can't find type " + typeName);
                        }
                        string value = QueryBatch.GetAttribute<string>(element, "Value", "");
                        filter.Value = System.Convert.ChangeType(value, valueType, CultureInfo.InvariantCulture);
                    }
                    filter.Validate();
                    return filter;
                }

                internal XElement ToXml()
                {
                    Validate();
                    XElement element = new XElement("Filter",
                        new XAttribute("PropertyName", PropertyName),
                        new XAttribute("Description", Description),
                        new XAttribute("Operator", Operator.ToString()));
                    // A null Value means the clause refers to a parameter. Otherwise the value's
                    // runtime type name and invariant text are written, so FromXml can rebuild the
                    // same value.
                    if (Value == null)
                    {
                        element.Add(new XAttribute("ParameterName", ParameterName));
                    }
                    else
                    {
                        element.Add(new XAttribute("ValueType", Value.GetType().FullName));
                        element.Add(new XAttribute("Value", System.Convert.ToString(Value, CultureInfo.InvariantCulture)));
                    }
                    return element;
                }

                internal void Validate()
                {
                    // PropertyName may be empty but not null, Operator must be set, and exactly
                    // one of Value and ParameterName must be present.
                    if (PropertyName == null)
                    {
                        throw new ArgumentNullException("Filter.PropertyName");
                    }
                    if (Operator == FilterOperator.Unset)
                    {
                        throw new ArgumentNullException("Filter.Operator");
                    }
                    if (Value == null && ParameterName == null)
                    {
                        throw new ArgumentNullException("Filter.Value or Filter.ParameterName must be set");
                    }
                    if (Value != null && ParameterName != null)
                    {
                        throw new ArgumentException("Only one of Filter.Value and Filter.ParameterName can be set");
                    }
                    if (Description == null)
                    {
                        Description = "";
                    }
                }

                public string PropertyName { get; set; }
                public FilterOperator Operator { get; set; }
                public object Value { get; set; }
                public string ParameterName { get; set; }
                public string Description { get; set; }
            }

            public class Entity
            {
                private ClientServices clientServices;
                private ODataEntry entry;
                /// <summary>
                /// Entry properties keyed by name with the default, case-sensitive comparer; the
                /// constructor throws if the entry repeats a name.
                /// </summary>
                private Dictionary<string, ODataProperty> properties;
                /// <summary>
                /// Navigation links the reader collected for the whole row, including those of
                /// expanded child entries; each lookup filters them by parent id.
                /// </summary>
                private IList<NavigationLink> links;
                private EntityTypeInfo entityType;


                /// <summary>
                /// Per-property caches for GetReference and GetSetReferences. A lookup that found
                /// nothing is cached too, so it is not repeated.
                /// </summary>
                Dictionary<string, Entity> references = new Dictionary<string, Entity>();
                Dictionary<string, List<Entity>> referenceSets = new Dictionary<string, List<Entity>>();

                internal Entity(ClientServices clientServices, ODataEntry entry, EntityTypeInfo entityType, IList<NavigationLink> links)
                {
                    this.clientServices = clientServices;
                    this.entry = entry;
                    this.entityType = entityType;
                    this.links = links;
                    this.properties = entry.Properties.ToDictionary(d => d.Name);

                }

                /// <summary>
                /// returns the original ODataEntry object for parsing by client applications
                /// </summary>
                public Microsoft.Data.OData.ODataEntry ODataEntry
                {
                    get
                    {
                        return entry;
                    }
                }

                /// <summary>
                /// Gets the url for this entity
                /// </summary>
                public string Url
                {
                    get
                    {
                        // The entry's Id, which OData gives as the entity's URI.
                        return entry.Id;
                    }
                }
                
                /// <summary>
                /// Determines the entity set type of this entity
                /// </summary>
                public EntityTypeInfo EntityType
                {
                    get
                    {
                        // Resolved lazily when the reader supplied no type. The type name is split
                        // at the first '.', e.g. "Model.Order" gives "Order", and the first entity
                        // set in the client's list whose EntityTypes has that name supplies it. A
                        // name without '.' gives null.
                        if (entityType == null)
                        {
                            var parts = entry.TypeName.Split(new char[] { '.' }, 2); //namespace.entityset
                            if (parts.Length != 2)
                            {
                                return null;
                            }
                            foreach (var es in clientServices.entitySetList)
                            {
                                // TryGetValue writes null into the field on each miss, so when no
                                // set knows the type the field ends null and the search runs again
                                // on the next read.
                                if (es.EntityTypes.TryGetValue(parts[1], out entityType))
                                {
                                    break;
                                }
                            }
                        }
                        return entityType;
                    }
                }

                /// <summary>
                /// gets the value from an entitys column by name. property names are case-sensitive.
                /// </summary>
                /// <param name="propertyName">a column name on a database table</param>
                /// <returns></returns>
                public object GetValue(string propertyName)
                {
                    // Names match case-sensitively. A property that is absent and a property whose
                    // value is null both return null.
                    ODataProperty property;
                    if (properties.TryGetValue(propertyName, out property) == false)
                    {
                        return null;
                    }                
                    return property.Value;
                }

                /// <summary>
                /// gets a result from a 1:1 with predicted linked as teh value of this column
                /// </summary>
                /// <param name="propertyName"></param>
                /// <returns></returns>
                public Entity GetReference(string propertyName)
                {
                    Entity entity = null;
                    if (!references.TryGetValue(propertyName, out entity))
                    {
                        // Only a single-valued link whose parent is this entity's own entry
                        // counts, so links of nested expanded entries are ignored.
                        var link = links.Where(l => l.Parent.Id.Equals(entry.Id) && l.Link.Name.Equals(propertyName) && l.Link.IsCollection.Equals(false)).FirstOrDefault();
                        if (link != null)
                        {
                            // Not expanded: the link URL is queried as a custom URL and the first
                            // entity read is used. Expanded: the first child entry is wrapped
                            // directly, sharing this entity's link list so its own references can
                            // still be found.
                            if (link.Children.Count == 0)
                            {
                                var reader = clientServices.CreateQuery(QueryType.Custom, link.Link.Url.ToString(),null).Execute();
                                
                                if (reader.NextQuery() && reader.NextEntity())
                                {
                                    entity = reader.CurrentEntity;
                                }
                            }
                            else
                            {
                                entity = new Entity(clientServices, link.Children[0], null, links);
                            }
                        }
                        references.Add(propertyName, entity);
                    }
                    return entity;
                }
                /// <summary>
                /// gets a list of results from 1:many rows linked as the value of this column
                /// </summary>
                /// <param name="propertyName"></param>
                /// <returns></returns>
                public IEnumerable<Entity> GetSetReferences(string propertyName)
                {
                    // Unlike GetReference, this always queries the link URL, even when the
                    // children were expanded inline, and collects every entity of the reply.
                    List<Entity> entities = null;
                    if (!referenceSets.TryGetValue(propertyName, out entities))
                    {
                        entities = new List<Entity>();

                        var link = links.Where(l => l.Parent.Id.Equals(entry.Id)
                                                    && l.Link.Name.Equals(propertyName) && l.Link.IsCollection.Equals(true))
                                                    .FirstOrDefault();
                        if (link != null)
                        {
                            var reader = clientServices.CreateQuery(QueryType.Custom, link.Link.Url.ToString(), null).Execute();
                            if (reader.NextQuery())
                            {
                                while (reader.NextEntity())
                                {
                                    entities.Add(reader.CurrentEntity);
                                }
                            }
                        }
                        referenceSets.Add(propertyName, entities);
                    }
                    return entities;
                }
                /// <summary>
                /// gets a list of available columns for this entity
                /// </summary>
                public IEnumerable<String> PropertyNames
                {
                    get
                    {
                        return properties.Select(p => p.Key);
                    }
                }
                /// <summary>
                /// gets a list of available 1:1 references for this entity
                /// </summary>
                public IEnumerable<String> ReferenceNames
                {
                    get
                    {
                        // Names of single-valued links declared by this entity's own entry;
                        // SetReferenceNames below lists the collection-valued ones the same way.
                        return links.Where(l => l.Parent.Id.Equals(entry.Id) && l.Link.IsCollection.Equals(false)).Select(l => l.Link.Name).AsEnumerable();
                    }
                }

                /// <summary>
                /// gets a list of available 1:many references for this entity
                /// </summary>
                public IEnumerable<String> SetReferenceNames
                {
                    get
                    {
                        return links.Where(l => l.Parent.Id.Equals(entry.Id) && l.Link.IsCollection.Equals(true)).Select(l => l.Link.Name).AsEnumerable();
                    }
                }

                /// <summary>
                /// One navigation link met while reading a row: Parent is the entry that declared
                /// it, and Children the expanded entries read inside it, empty when the link was
                /// not expanded.
                /// </summary>
                internal class NavigationLink
                {
                    public ODataEntry Parent;
                    public ODataNavigationLink Link;
                    public List<ODataEntry> Children = new List<ODataEntry>();
                }
            }

            /// <summary>
            /// A class representing a specific query for more OData
            /// </summary>
            public class QueryHandler
            {
                /// <summary>
                /// Assigned by each supported case; the unsupported cases throw before it is set.
                /// </summary>
                ClientServices clientServices;

                /// <summary>
                /// Initialize a new instance
                /// </summary>
                /// <param name="clientServices"></param>
                /// <param name="type"></param>
                /// <param name="querykey"></param>
                /// <param name="filter"></param>
                internal QueryHandler(ClientServices clientServices, QueryType type, string querykey, string filter)
                {
                    // With a filter the URL becomes querykey?filter, the filter appended as given
                    // without encoding. TagSource and DataService targets are only accepted by the
                    // constructor that takes an operation.
                    switch (type)
                    {
                        case QueryType.TagSource:
                            throw new NotSupportedException();
                        case QueryType.DataService:
                            throw new NotSupportedException();
                        case QueryType.Custom:
                            this.clientServices = clientServices;
                            if (string.IsNullOrEmpty(filter))
                            {
                                this.QueryUrl = querykey;
                            }
                            else
                            {
                                this.QueryUrl = string.Format("{0}?{1}", querykey, filter);
                            }
                            break;
                        case QueryType.EntitySet:
                            var entitySet = querykey;
                            // An ordinal, case-sensitive name match, unlike BatchReader and
                            // GetJsonReaderForEntitySet, which ignore case. For service URL S, set
                            // "Orders" and filter "$top=5" the URL is "S/Orders?$top=5".
                            var es = clientServices.EntitySets.Where(q => q.EntitySetName.Equals(entitySet)).FirstOrDefault();
                            if (es == null)
                            {
                                throw new KeyNotFoundException(entitySet);
                            }
                            this.clientServices = clientServices;
                            if (string.IsNullOrEmpty(filter))
                            {
                                this.QueryUrl = string.Format("{0}/{1}", es.ServiceUrl, entitySet);
                            }
                            else
                            {
                                this.QueryUrl = string.Format("{0}/{1}?{2}", es.ServiceUrl, entitySet, filter);
                            }
                            // Recording the set name lets UrlReader load the service's metadata
                            // and type each row.
                            this.EntitySet = entitySet;
                            break;
                    }

                }


                /// <summary>
                /// Initializes a new instance
                /// </summary>
                /// <param name="clientServices"></param>
                /// <param name="ServiceOperation"></param>
                /// <param name="type"></param>
                /// <param name="querykey"></param>
                /// <param name="filter"></param>
                internal QueryHandler(ClientServices clientServices, string ServiceOperation, QueryType type, string querykey, string filter)
                {
                    // For every accepted type the URL is base/operation with an optional ?filter;
                    // only the choice of base differs.
                    switch (type)
                    {
                        case QueryType.TagSource:
                            var tagSource = querykey;
                            // A tag source is resolved to an OData service of the same data
                            // service instance: first the tag source by exact name, then the first
                            // OData entry whose DataAccessInstanceName equals its instance.
                            var tagsrc = clientServices.TagSources.Where(q => q.TagSourceName.Equals(tagSource)).FirstOrDefault();
                            if (tagsrc == null)
                            {
                                throw new KeyNotFoundException(tagSource);
                            }
                            var instance2 = clientServices.services.Where(ds => ds.DataAccessInstanceName.Equals(tagsrc.DataServiceInstance) && ds.ServiceType.Equals(Constants.ServiceODataType)).FirstOrDefault();
                            if (instance2 == null)
                            {
                                throw new KeyNotFoundException(tagSource);
                            }
                            this.clientServices = clientServices;
                            if (string.IsNullOrEmpty(filter))
                            {
                                this.QueryUrl = string.Format("{0}/{1}", instance2.Url, ServiceOperation);
                            }
                            else
                            {
                                this.QueryUrl = string.Format("{0}/{1}?{2}", instance2.Url, ServiceOperation, filter);
                            }
                            break;
                        case QueryType.DataService:
                            var instance = querykey;
                            // Here querykey is an instance name, matched exactly against OData
                            // entries only.
                            var dataservice = clientServices.services.Where(ds => ds.DataAccessInstanceName.Equals(instance)
                                && ds.ServiceType.Equals(Constants.ServiceODataType)).FirstOrDefault();
                            if (dataservice == null)
                            {
                                throw new KeyNotFoundException(instance);
                            }
                            this.clientServices = clientServices;
                            if (string.IsNullOrEmpty(filter))
                            {
                                this.QueryUrl = string.Format("{0}/{1}", dataservice.Url, ServiceOperation);
                            }
                            else
                            {
                                this.QueryUrl = string.Format("{0}/{1}?{2}", dataservice.Url, ServiceOperation, filter);
                            }
                            break;
                        case QueryType.Custom:
                            this.clientServices = clientServices;
                            if (string.IsNullOrEmpty(filter))
                            {
                                // Here querykey is a service base URL: base S with operation
                                // "GetItems" gives "S/GetItems".
                                this.QueryUrl = string.Format("{0}/{1}", querykey, ServiceOperation);
                            }
                            else
                            {
                                this.QueryUrl = string.Format("{0}/{1}?{2}", querykey, ServiceOperation, filter);
                            }
                            break;


                        case QueryType.EntitySet:
                            var entitySet = querykey;
                            var es = clientServices.EntitySets.Where(q => q.EntitySetName.Equals(entitySet)).FirstOrDefault();
                            if (es == null)
                            {
                                throw new KeyNotFoundException(entitySet);
                            }
                            this.clientServices = clientServices;
                            if (string.IsNullOrEmpty(filter))
                            {
                                // The operation takes the set name's place in the URL, giving
                                // S/operation rather than S/set/operation, while EntitySet is
                                // still recorded so that the results are typed.
                                this.QueryUrl = string.Format("{0}/{1}", es.ServiceUrl, ServiceOperation);
                            }
                            else
                            {
                                this.QueryUrl = string.Format("{0}/{1}?{2}", es.ServiceUrl, ServiceOperation, filter);
                            }
                            this.EntitySet = entitySet;
                            break;
                    }

                }
                /// <summary>
                /// Initializes a new instance
                /// </summary>
                /// <param name="clientServices"></param>
                /// <param name="batch"></param>
                internal QueryHandler(ClientServices clientServices, QueryBatch batch)
                {
                    this.clientServices = clientServices;
                    this.Batch = batch;
                }

                /// <summary>
                /// Gets the batch object maanging the command to execute
                /// </summary>
                public QueryBatch Batch
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Gets the url that will be queries
                /// </summary>
                public string QueryUrl
                {
                    get;
                    private set;
                }

                public string EntitySet
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Executes the QueryHandler
                /// </summary>
                /// <returns></returns>
                public Reader Execute()
                {
                    // A batch takes priority over a URL; a handler with neither returns null. No
                    // request is sent until the returned reader's NextQuery.
                    if (Batch != null)
                    {
                        //executes the batch
                        return new BatchReader(clientServices, Batch);
                    }
                    else if (QueryUrl != null)
                    {
                        //executes a single query
                        return new UrlReader(clientServices, QueryUrl, EntitySet);
                    }
                    return null;
                }

                /// <summary>
                /// Creates a message reader over the response of an OData url
                /// </summary>
                /// <param name="url"></param>
                /// <param name="model"></param>
                /// <param name="dataFormat"></param>
                /// <returns></returns>
                private static ODataMessageReader CreateReader(string url, IEdmModel model, DataFormat dataFormat)
                {
                    // Same request as ClientServices.CreateReader, plus an Accept header chosen by
                    // format and a message size quota; Default sends no Accept header, leaving the
                    // format to the service.
                    try
                    {
                        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(url));
                        req.Headers.Add("DataServiceVersion", "2.0");
                        req.Headers.Add("MaxDataServiceVersion", "3.0");
                        if (dataFormat == DataFormat.Json)
                        {
                            req.Accept = "application/json";
                        }
                        else if (dataFormat == DataFormat.Atom)
                        {
                            req.Accept = "application/atom+xml";
                        }
                        else
                        {
                            req.Accept = null;
                        }
                        req.Credentials = CredentialCache.DefaultCredentials;
                        HTTPClientResponseMessage responseMessage = new HTTPClientResponseMessage((HttpWebResponse)req.GetResponse());
                        var settings = new ODataMessageReaderSettings();
                        // The default quota is 1024 * 1024 * 100 = 104,857,600 bytes. The first
                        // MaxODataMessageSize value in the process appSettings replaces it when it
                        // parses as a long, e.g. "52428800" allows 50 MB; the setting is read from
                        // the process configuration even when the instance was built from a
                        // separate file.
                        long maxMessageSize = 1024 * 1024 * 100;//allow up to 100 mb of data
                        var sizeSetting = System.Configuration.ConfigurationManager.AppSettings.GetValues("MaxODataMessageSize");
                        if (sizeSetting != null && sizeSetting.Length > 0)
                        {
                            long setting = 0;
                            if (long.TryParse(sizeSetting[0], out setting))
                            {
                                maxMessageSize = setting;
                            }
                        }
                        settings.MessageQuotas.MaxReceivedMessageSize = maxMessageSize;
                        if (model == null)
                        {
                            return new ODataMessageReader(responseMessage, settings);
                        }
                        else
                        {
                            return new ODataMessageReader(responseMessage, settings, model);
                        }

                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine("Exception creating reader: {0}", e.Message);
                        System.Console.WriteLine("{0}", e.ToString());
                        return null;
                    }
                }

                /// <summary>
                /// Shared cursor for both readers. NextQuery, supplied by each subclass, opens a
                /// reply; NextEntity walks a feed one top-level entry at a time, tracking nesting
                /// and navigation links; NextProperty then steps through that row's properties.
                /// </summary>
                private abstract class BaseEntityReader : Reader
                {
                    /// <summary>
                    /// Set by the caller before NextQuery; it picks the Accept header of the
                    /// request.
                    /// </summary>
                    public DataFormat DataFormat { get; set; }
                    public Query CurrentQuery { get; protected set; }
                    public EntitySetInfo CurrentEntitySet { get; protected set; }
                    public EntityTypeInfo CurrentEntityType { get; protected set; }
                    public string CurrentEntityUrl { get; protected set; }
                    public EntityPropertyInfo CurrentProperty { get; protected set; }
                    public string CurrentPropertyAlias { get; protected set; }
                    public object CurrentPropertyValue { get; protected set; }
                    public string CurrentURL { get; protected set; }
                    public string CurrentLinkProperty { get; protected set; }
                    public Uri CurrentLinkUrl { get; protected set; }
                    protected ODataMessageReader currentMessageReader;
                    protected ODataReader currentFeedReader;
                    protected ODataCollectionReader currentCollectionReader;
                    protected ODataReader currentEntryReader;
                    /// <summary>
                    /// Properties of the current row waiting for NextProperty; null before any row
                    /// and once they have all been read.
                    /// </summary>
                    protected Queue<object> currentPropertyList;

                    protected ODataEntry currentMainEntry;
                    /// <summary>
                    /// entryStack holds the entries currently open, the row itself at the bottom;
                    /// linkStack holds the navigation links currently open.
                    /// </summary>
                    protected Stack<ODataEntry> entryStack = new Stack<ODataEntry>();
                    protected Stack<ODataNavigationLink> linkStack = new Stack<ODataNavigationLink>();
                    /// <summary>
                    /// Every link met in the current row, in reading order; cleared when the next
                    /// top-level entry starts.
                    /// </summary>
                    protected Queue<Entity.NavigationLink> navigationQueue = new Queue<Entity.NavigationLink>();
                    protected ClientServices clientServices;
                    /// <summary>
                    /// Metadata used to type rows and, in BatchReader, the feed reader; null when
                    /// no entity set was known.
                    /// </summary>
                    protected IEdmModel currentModel;

                    public Entity CurrentEntity
                    {
                        get
                        {
                            
                            // Each read builds a new Entity over the current row with a snapshot
                            // of the row's links, so reference caches are not shared between two
                            // reads.
                            if (currentMainEntry == null)
                            {
                                return null;
                            }
                            else
                            {
                                return new Entity(clientServices, currentMainEntry, CurrentEntityType, navigationQueue.ToList());
                            }
                        }
                    }
                    /// <summary>
                    /// Set by the first failure; from then on NextEntity and NextProperty return
                    /// false. Only BatchReader.NextQuery clears it.
                    /// </summary>
                    public Exception Exception { get; protected set; }
                    /// <summary>
                    /// Counts the rows completed in the current query, starting again from 0 at
                    /// each NextQuery.
                    /// </summary>
                    public int CurrentRow { get; protected set; }

                    protected BaseEntityReader(ClientServices clientServices)
                    {
                        this.clientServices = clientServices;
                    }
                    
                    public abstract bool NextQuery();
                    
                    /// <summary>
                    /// Moves to the next row 
                    /// </summary>       
                    /// <returns></returns>
                    public virtual bool NextEntity()
                    {
                        if (Exception != null)
                        {
                            return false;
                        }
                        try
                        {                        
                            if (currentFeedReader == null)
                            {
                                throw new ArgumentNullException(Constants.NoQueryActive);
                            }
                            // Reads until a top-level entry ends, so each true result stands for
                            // one complete row together with its expanded children.
                            while (currentFeedReader.Read())
                            {
                                // A link belongs to the innermost open entry, the one on top of
                                // entryStack.
                                if (currentFeedReader.State == ODataReaderState.NavigationLinkStart)
                                {
                                    var link = currentFeedReader.Item as ODataNavigationLink;
                                    linkStack.Push(link);
                                    var nav = new Entity.NavigationLink() { Parent = entryStack.Peek(), Link = link };
                                    navigationQueue.Enqueue(nav);

                                }
                                else if (currentFeedReader.State == ODataReaderState.NavigationLinkEnd)
                                {
                                    linkStack.Pop();
                                }
                                else if (currentFeedReader.State == ODataReaderState.EntryStart)
                                {
                                    var entry = currentFeedReader.Item as ODataEntry;
                                    // An empty stack means a new row starts, so the previous row's
                                    // links are dropped.
                                    if (entryStack.Count == 0)
                                    {
                                        navigationQueue.Clear();
                                    }
                                    entryStack.Push(entry);
                                    if (navigationQueue.Count > 0)
                                    {
                                        // An expanded child entry is attached to the innermost
                                        // open link, the one on top of the link stack.
                                        navigationQueue.Last(nav => nav.Link == linkStack.Peek()).Children.Add(entry);
                                    }

                                }
                                else if (currentFeedReader.State == ODataReaderState.EntryEnd)
                                {
                                    // When the stack is empty again the row is complete; at
                                    // EntryEnd the reader's Item is the fully read entry.
                                    entryStack.Pop();
                                    if (entryStack.Count == 0)
                                    {
                                        CurrentRow++;
                                        currentMainEntry = currentFeedReader.Item as ODataEntry;
                                        if (currentMainEntry != null)
                                        {
                                            CurrentEntityUrl = currentMainEntry.Id;
                                            setCurrentPropertyList(currentMainEntry);
                                        }
                                        if (currentModel != null)
                                        {
                                            // With no known entity set the row is returned without
                                            // resolving its type.
                                            if (CurrentEntitySet == null)
                                            {
                                                return true;
                                            }
                                            var container = currentModel.EntityContainers().FirstOrDefault();
                                            if (currentMainEntry != null)
                                            {
                                                string typeName = currentMainEntry.TypeName;
                                                // The container namespace and its dot are removed
                                                // before the lookup: namespace "Model" with type
                                                // "Model.Order" gives "Order". Types outside that
                                                // namespace are looked up by their full name.
                                                if (currentMainEntry.TypeName.StartsWith(container.Namespace))
                                                {
                                                    typeName = typeName.Substring(container.Namespace.Length + 1);
                                                }
                                                EntityTypeInfo entityTypeInfo;
                                                if (!CurrentEntitySet.EntityTypes.TryGetValue(typeName, out entityTypeInfo))
                                                {
                                                    // A row whose type the entity set does not list
                                                    // makes NextEntity return false.
                                                    return false;
                                                }
                                                CurrentEntityType = entityTypeInfo;
                                            }
                                        }
                                        return true;
                                    }
                                }
                            }
                            // Clearing the feed reader marks the feed as finished, and its
                            // message reader is released. Any later NextEntity call then throws
                            // NoQueryActive, which is caught and stored in Exception.
                            currentFeedReader = null;
                            currentMessageReader.Dispose();
                            return false;
                        }
                        catch (Exception e)
                        {
                            Exception = e;
                            return false;
                        }
                    }

                    /// <summary>
                    /// The overload is chosen by the argument's static type: an ODataEntry or
                    /// ODataComplexValue queues its properties, and anything else, including a
                    /// single ODataProperty from a property payload, is queued as one item.
                    /// </summary>
                    protected void setCurrentPropertyList(object obj)
                    {
                        this.currentPropertyList = new Queue<object>();
                        currentPropertyList.Enqueue(obj);
                    }
                    protected void setCurrentPropertyList(ODataEntry entry)
                    {
                        this.currentPropertyList = new Queue<object>();
                        foreach (var p in entry.Properties)
                        {
                            currentPropertyList.Enqueue(p);
                        }
                    }
                    protected void setCurrentPropertyList(ODataComplexValue complex)
                    {
                        this.currentPropertyList = new Queue<object>();
                        foreach (var p in complex.Properties)
                        {
                            currentPropertyList.Enqueue(p);
                        }
                    }
                    /// <summary>
                    /// Moves to the next property result in the current row.
                    /// </summary>        
                    /// <returns></returns>
                    public bool NextProperty()
                    {
                        if (Exception != null)
                        {
                            return false;
                        }
                        // Null means the row has no properties left or no row has been read yet.
                        if (currentPropertyList == null)
                        {
                            return false;
                        }
                        try
                        {                        
                            object item = currentPropertyList.Dequeue();
                            var property = item as ODataProperty;
                            // A bare value, such as one item of a primitive collection, has no
                            // name, so its alias is null.
                            if (property == null)
                            {
                                CurrentPropertyAlias = null;
                                CurrentPropertyValue = item;
                            }
                            else
                            {
                                CurrentPropertyAlias = property.Name;
                                CurrentPropertyValue = property.Value;
                                // With metadata for the row's type, a property found there sets
                                // CurrentProperty and takes the metadata's property name as its
                                // alias.
                                if (CurrentEntityType != null)
                                {
                                    EntityPropertyInfo entityPropertyInfo = null;
                                    if (CurrentEntityType.Properties.TryGetValue(property.Name, out entityPropertyInfo))
                                    {
                                        CurrentProperty = entityPropertyInfo;
                                        if (entityPropertyInfo != null)
                                        {
                                            CurrentPropertyAlias = entityPropertyInfo.PropertyName;
                                        }
                                    }
                                }
                            }
                            // Dropping the queue when it empties makes the next NextProperty
                            // return false, and lets UrlReader's NextEntity see a property payload
                            // as read.
                            if (currentPropertyList.Count == 0)
                            {
                                this.currentPropertyList = null;
                            }
                            return true;
                        }
                        catch (Exception e)
                        {
                            Exception = e;
                            return false;
                        }
                    }

                }
                /// <summary>
                /// Reads one URL once: NextQuery opens the reply, and any later NextQuery returns
                /// false because the URL has been cleared. The reply may be a feed, a collection, a
                /// single entry or a single property, and NextEntity reads whichever was opened.
                /// </summary>
                private class UrlReader : BaseEntityReader
                {
                    private string EntitySet;

                    public UrlReader(ClientServices clientServices, string url, string entitySet)
                        : base(clientServices)
                    {
                        this.CurrentURL = url;
                        this.EntitySet = entitySet;
                    }

                    public override bool NextQuery()
                    {
                        if (Exception != null)
                        {
                            return false;
                        }

                        if (CurrentURL == null)
                        {
                            return false;
                        }

                        try
                        {
                            // Metadata is loaded only when the handler named a known entity set.
                            // The service URL is cut just after ".svc", so for
                            // "x/Data.svc/Orders?$top=1" the metadata comes from
                            // "x/Data.svc/$metadata".
                            if (EntitySet != null)
                            {
                                this.CurrentEntitySet = clientServices.EntitySets
                                    .Where(es => es.EntitySetName.Equals(EntitySet)).FirstOrDefault();
                                if (CurrentEntitySet != null)
                                {
                                    int svcIndex = CurrentURL.IndexOf(".svc");
                                    // For a known entity set, a URL without ".svc" ends the query
                                    // with false and no exception.
                                    if (svcIndex == -1)
                                    {
                                        return false;
                                    }
                                    string serviceUrl = CurrentURL.Substring(0, svcIndex + 4);
                                    currentModel = clientServices.getModel(serviceUrl);
                                }
                            }

                            currentMessageReader = CreateReader(CurrentURL, currentModel, DataFormat);
                            if (currentMessageReader == null)
                            {
                                throw new Exception(Constants.InvalidODataUrl);
                            }
                            // Payload kinds are tried in the order feed, collection, entry,
                            // property, and the first one present decides which reader is opened.
                            var payloadKinds = currentMessageReader.DetectPayloadKind().Select(pk => pk.PayloadKind).ToArray();
                            if (payloadKinds.Contains(ODataPayloadKind.Feed))
                            {
                                currentFeedReader = currentMessageReader.CreateODataFeedReader();
                                return true;
                            }
                            if (payloadKinds.Contains(ODataPayloadKind.Collection))
                            {
                                currentCollectionReader = currentMessageReader.CreateODataCollectionReader();
                                return true;
                            }
                            if (payloadKinds.Contains(ODataPayloadKind.Entry))
                            {
                                currentEntryReader = currentMessageReader.CreateODataEntryReader();
                                return true;
                            }
                            if (payloadKinds.Contains(ODataPayloadKind.Property))
                            {
                                var property = currentMessageReader.ReadProperty();
                                if (property == null)
                                {
                                    return false;
                                }
                                // A property payload becomes a one-item property list, so the
                                // single row it forms is read through NextProperty.
                                setCurrentPropertyList(property);
                                return true;
                            }
                            throw new NotSupportedException(Constants.BadPayload);
                        }
                        catch (Exception e)
                        {
                            Exception = e;
                            return false;
                        }
                        finally
                        {
                            // Cleared in every outcome, which makes this reader single-use.
                            CurrentURL = null;                        
                            CurrentRow = 0;
                        }
                    }



                    /// <summary>
                    /// Moves to the next row 
                    /// </summary>       
                    /// <returns></returns>
                    public override bool NextEntity()
                    {
                        if (Exception != null)
                        {
                            return false;
                        }
                        // Feeds go through the shared walk in BaseEntityReader.
                        if (this.currentFeedReader != null)
                        {
                            return base.NextEntity();
                        }
                        // A property payload forms one row: this returns true while its value is
                        // unread, and false once NextProperty has consumed it.
                        if (currentPropertyList != null)
                        {
                            return true;
                        }

                        // A single entry is walked like a feed row, except that children of
                        // expanded links are attached to the first link queued for the row. Once
                        // the entry reader has no more items it is cleared and false is returned.
                        if (this.currentEntryReader != null)
                        {
                            while (currentEntryReader.Read())
                            {
                                if (currentEntryReader.State == ODataReaderState.NavigationLinkStart)
                                {
                                    var link = currentEntryReader.Item as ODataNavigationLink;
                                    linkStack.Push(link);
                                    var nav = new Entity.NavigationLink() { Parent = entryStack.Peek(), Link = link };
                                    navigationQueue.Enqueue(nav);
                                }
                                else if (currentEntryReader.State == ODataReaderState.NavigationLinkEnd)
                                {
                                    linkStack.Pop();
                                }
                                else if (currentEntryReader.State == ODataReaderState.EntryStart)
                                {
                                    var entry = currentEntryReader.Item as ODataEntry;
                                    if (entryStack.Count == 0)
                                    {
                                        navigationQueue.Clear();
                                    }
                                    entryStack.Push(entry);
                                    if (navigationQueue.Count > 0)
                                    {
                                        navigationQueue.Peek().Children.Add(entry);
                                    }
                                }
                                else if (currentEntryReader.State == ODataReaderState.EntryEnd)
                                {
                                    entryStack.Pop();
                                    if (entryStack.Count == 0)
                                    {
                                        CurrentRow++;
                                        currentMainEntry = currentEntryReader.Item as ODataEntry;
                                        if (currentMainEntry != null)
                                        {
                                            CurrentEntityUrl = currentMainEntry.Id;
                                            setCurrentPropertyList(currentMainEntry);
                                        }
                                        // A model is only loaded when CurrentEntitySet was found,
                                        // so the set is known here; the type name is resolved as
                                        // in the feed walk.
                                        if (currentModel != null)
                                        {
                                            var container = currentModel.EntityContainers().FirstOrDefault();
                                            if (currentMainEntry != null)
                                            {
                                                string typeName = currentMainEntry.TypeName;
                                                if (currentMainEntry.TypeName.StartsWith(container.Namespace))
                                                {
                                                    typeName = typeName.Substring(container.Namespace.Length + 1);
                                                }
                                                EntityTypeInfo entityTypeInfo;
                                                if (!CurrentEntitySet.EntityTypes.TryGetValue(typeName, out entityTypeInfo))
                                                {
                                                    return false;
                                                }
                                                CurrentEntityType = entityTypeInfo;
                                            }

                                        }
                                        return true;
                                    }
                                }
                            }

                            currentEntryReader = null;
                            return false;
                        }

                        // Each Value state of a collection is one row: a complex value exposes its
                        // properties, a primitive becomes one unnamed property, and a nested
                        // collection value gives a row with no properties queued.
                        if (currentCollectionReader != null)
                        {
                            while (currentCollectionReader.Read())
                            {
                                if (currentCollectionReader.State == ODataCollectionReaderState.Value)
                                {
                                    var collectionValue = currentCollectionReader.Item as ODataCollectionValue;
                                    if (collectionValue != null)
                                    {
                                        return true;
                                    }

                                    var complex = currentCollectionReader.Item as ODataComplexValue;
                                    if (complex != null)
                                    {
                                        setCurrentPropertyList(complex);
                                        return true;
                                    }
                                    else
                                    {
                                        setCurrentPropertyList(currentCollectionReader.Item);
                                        return true;
                                    }
                                }
                            }
                            currentCollectionReader = null;
                        }

                        return false;
                    }

                }
                /// <summary>
                /// Runs the batch's queries in order, one per NextQuery, building each request URL
                /// from the Query settings and the batch parameters.
                /// </summary>
                private class BatchReader : BaseEntityReader
                {
                    QueryBatch batch;
                    /// <summary>
                    /// Index of the next query to run.
                    /// </summary>
                    int query_idx;

                    public BatchReader(ClientServices clientServices, QueryBatch batch)
                        : base(clientServices)
                    {
                        this.batch = batch;
                        // Parameters are checked and converted once, when Execute creates the
                        // reader. A required parameter without a value throws MissingParameter,
                        // and a value that cannot be converted to its Type, such as "abc" for
                        // System.Int32, throws BadParameterType; this conversion uses the current
                        // culture.
                        foreach (var p in batch.Parameters)
                        {
                            p.Validate();
                            if (p.Required && p.Value == null)
                            {
                                throw new Exception(String.Format(Constants.MissingParameter, p.Name));
                            }
                            try
                            {
                                p.Value = System.Convert.ChangeType(p.Value, p.Type);
                            }
                            catch (Exception)
                            {
                                throw new Exception(String.Format(Constants.BadParameterType, p.Name));
                            }
                        }
                    }


                    public override bool NextQuery()
                    {
                        // Per-query state is reset first, including any error from the previous
                        // query, so one failing query does not stop the rest of the batch.
                        this.CurrentQuery = null;
                        this.CurrentEntitySet = null;
                        this.CurrentEntityType = null;
                        this.CurrentURL = null;
                        this.Exception = null;
                        this.CurrentRow = 0;
                        // The previous query's message reader, and the response under it, are
                        // released before the next query is sent.
                        if (currentMessageReader != null)
                        {
                            currentMessageReader.Dispose();
                            currentMessageReader = null;
                        }
                        try
                        {
                            if (query_idx >= batch.Queries.Count)
                            {
                                return false;
                            }
                            // Advanced before the query is built, so a query that fails is not run
                            // again by the next call.
                            CurrentQuery = batch.Queries[query_idx++];
                            if (CurrentQuery == null)
                            {
                                // A null entry in the list is skipped by moving straight on to the
                                // next query.
                                return NextQuery();
                            }

                            // Set names match ignoring case in the current culture, and the first
                            // match in the client's list is used; entitySetList is read directly,
                            // relying on the refresh done when the handler was created.
                            var entitySets = clientServices.entitySetList.Where(entitySetInfo => entitySetInfo.EntitySetName.Equals(CurrentQuery.EntitySet, StringComparison.CurrentCultureIgnoreCase));
                            // if an instanceName has been supplied as a part of the current query, then consider only entitysets
                            // that are hosted by that service.
                            if (!string.IsNullOrWhiteSpace(CurrentQuery.DataServiceInstance))
                            {
                                entitySets = entitySets.Where(entitySetInfo => entitySetInfo.DataServiceInstance.Equals(CurrentQuery.DataServiceInstance, StringComparison.CurrentCultureIgnoreCase));
                            }

                            var es = entitySets.FirstOrDefault();
                            if (es == null)
                            {
                                throw new ArgumentNullException(
                                    String.Format(Constants.EntitySetNotFound, CurrentQuery.EntitySet));
                            }


                            this.CurrentEntitySet = es;
                            // Iterate through entity types
                            this.CurrentEntityType = CurrentEntitySet.EntityTypes.Values.First();
                            currentModel = clientServices.getModel(CurrentEntitySet.ServiceUrl);

                            // Individual queries
                            // Build url from query            
                            var urlBuilder = new StringBuilder();
                            urlBuilder.AppendFormat("{0}/{1}", CurrentEntitySet.ServiceUrl
                                , CurrentEntitySet.EntitySetName);
                            // sep holds the text that starts the next option: '?' for the first,
                            // '&' after that.
                            var sep = "?";
                            if (!string.IsNullOrWhiteSpace(CurrentQuery.ODataQuery))
                            {
                                // if filter conditions are set to access an entity collection as a property of another entity, 
                                // the ODataQuery does not inherently supply the ? character - it must be added and we use that
                                // as a discriminator.
                                if (!CurrentQuery.ODataQuery.EndsWith("?"))
                                {
                                    // ODataQuery "$filter=Id eq 1" gives "S/Orders?$filter=Id eq
                                    // 1", while "(5)/Items?" is appended directly and gives
                                    // "S/Orders(5)/Items?".
                                    urlBuilder.Append(sep);
                                    sep = "&";
                                }

                                // if the odataquery is set, we will completely ignore other modifiers (since we cant blend them without knowing the query)
                                urlBuilder.Append(CurrentQuery.ODataQuery);
                            }
                            else
                            {
                                // Options are added in a fixed order: $skip, $top, $orderby,
                                // $expand, $select, $filter. Skip 10, Top 5 and OrderBy
                                // ["Customer.Name", "Date"] give
                                // "S/Orders?$skip=10&$top=5&$orderby=Customer/Name, Date".
                                if (CurrentQuery.Skip > 0)
                                {
                                    urlBuilder.AppendFormat("{0}$skip={1}", sep, CurrentQuery.Skip.ToString());
                                    sep = "&";
                                }
                                if (CurrentQuery.Top > 0)
                                {
                                    urlBuilder.AppendFormat("{0}$top={1}", sep, CurrentQuery.Top.ToString());
                                    sep = "&";
                                }
                                if (CurrentQuery.OrderBy != null && CurrentQuery.OrderBy.Count > 0)
                                {
                                    string orderDir = CurrentQuery.OrderDesc ? " desc, " : ", ";
                                    string orderBy = string.Join(orderDir, CurrentQuery.OrderBy.Select(e => e.Replace(".", "/")));
                                    urlBuilder.AppendFormat("{0}$orderby={1}", sep, orderBy);
                                    sep = "&";
                                }
                                if (CurrentQuery.Expansions != null && CurrentQuery.Expansions.Count > 0)
                                {
                                    // Dotted paths become OData paths, e.g. "Orders.Lines" is
                                    // expanded as "Orders/Lines".
                                    var expansions = string.Join(",", CurrentQuery.Expansions.Select(e => e.Replace(".", "/")));
                                    urlBuilder.AppendFormat("{0}$expand={1}", sep, expansions);
                                    sep = "&";
                                }
                                if (CurrentQuery.Selects != null && CurrentQuery.Selects.Count > 0)
                                {
                                    var parts = CurrentQuery.Selects.Select(s => s.Property.Replace(".", "/")).ToArray();
                                    string selects = string.Join(",", parts);
                                    urlBuilder.AppendFormat("{0}$select={1}", sep, selects);
                                    sep = "&";
                                }
                                if (CurrentQuery.Statements != null && CurrentQuery.Statements.Count > 0)
                                {
                                    // Each statement is wrapped in parentheses and statements are
                                    // joined by or, while clauses inside one are joined by and.
                                    // Name equal to "A" with Qty greater than 3, or Name equal to
                                    // "B", gives "$filter=(Name eq 'A' and Qty gt 3) or (Name eq
                                    // 'B')".
                                    urlBuilder.AppendFormat("{0}$filter=", sep); //always or
                                    sep = "&";
                                    bool statementSep = false;
                                    foreach (var statement in CurrentQuery.Statements)
                                    {
                                        if (statementSep)
                                        {
                                            urlBuilder.Append(" or "); // groups are OR
                                        }
                                        urlBuilder.Append("(");
                                        statementSep = true;
                                        bool clauseSep = false;
                                        foreach (var filter in statement.Filters)
                                        {
                                            //building terms
                                            if (clauseSep)
                                            {
                                                urlBuilder.AppendFormat(" and ", "");
                                            }
                                            clauseSep = true;
                                            // Parameter references are resolved and the value is
                                            // converted to the property's metadata type before it
                                            // is formatted.
                                            object value = GetConvertedValue(filter);
                                            switch (filter.Operator)
                                            {
                                                // OData's substringof takes the value searched for
                                                // first and the property second.
                                                case FilterOperator.Contains:
                                                    urlBuilder.AppendFormat("substringof({1}, {0})", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.EndsWith:
                                                    urlBuilder.AppendFormat("endswith({0}, {1})", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.Equal:
                                                    urlBuilder.AppendFormat("{0} eq {1}", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.GreaterThan:
                                                    urlBuilder.AppendFormat("{0} gt {1}", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.GreaterThanOrEqual:
                                                    urlBuilder.AppendFormat("{0} ge {1}", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.LessThan:
                                                    urlBuilder.AppendFormat("{0} lt {1}", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.LessThanOrEqual:
                                                    urlBuilder.AppendFormat("{0} le {1}", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.NotEqual:
                                                    urlBuilder.AppendFormat("{0} ne {1}", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                                case FilterOperator.StartsWith:
                                                    urlBuilder.AppendFormat("startswith({0}, {1})", filter.PropertyName, GetValueForURL(value));
                                                    break;
                                            }
                                        }
                                        urlBuilder.Append(")");
                                    }
                                }
                            }
                            CurrentURL = urlBuilder.ToString();
                            currentMessageReader = CreateReader(CurrentURL, currentModel, DataFormat);
                            if (currentMessageReader == null)
                            {
                                throw new Exception(Constants.InvalidODataUrl);
                            }
                            // Only a feed is accepted from a batch query, judged by the first
                            // payload kind detected.
                            var detectedPayload = currentMessageReader.DetectPayloadKind().FirstOrDefault();
                            if (detectedPayload == null || detectedPayload.PayloadKind != ODataPayloadKind.Feed)
                            {
                                throw new NotSupportedException(Constants.BadPayload);
                            }
                            // The feed reader is typed with the element type of the entity set of
                            // that name in the model's first container.
                            var container = currentModel.EntityContainers().FirstOrDefault();
                            var set = container.FindEntitySet(es.EntitySetName);
                            currentFeedReader = currentMessageReader.CreateODataFeedReader(set.ElementType);
                            return true;
                        }
                        catch (Exception e)
                        {
                            Exception = e;
                            // A failure returns true with Exception set: the caller still sees a
                            // query it can inspect, NextEntity returns false for it, and the next
                            // NextQuery moves on.
                            return true;
                        }
                    }

                    private object GetConvertedValue(FilterClause filter)
                    {
                        // Process outstanding parameter
                        var filterValue = filter.Value;

                        // A named parameter's value replaces the clause's own. For an unknown
                        // parameter name the clause's Value is kept, which is null for parameter
                        // clauses and is written as ''.
                        if (!string.IsNullOrWhiteSpace(filter.ParameterName))
                        {
                            var parameter = batch.Parameters.Where(p => p.Name.Equals(filter.ParameterName))
                                .FirstOrDefault();
                            if (parameter != null)
                            {
                                filterValue = parameter.Value;
                            }
                        }
                        EntityPropertyInfo entityProperty;
                        // When the property is part of the query's entity type, the value is
                        // converted to that type with the current culture; a string parameter "5"
                        // against an Int32 property becomes 5 and is written without quotes.
                        if (CurrentEntityType.Properties.TryGetValue(filter.PropertyName, out entityProperty))
                        {
                            return System.Convert.ChangeType(filterValue, entityProperty.PropertyType);
                        }
                        return filterValue;
                    }
                    // we will string format all URL encodable values in filter clauses
                    private static string GetValueForURL(object value)
                    {
                        // Null becomes an empty string literal.
                        if (value == null)
                        {
                            return "''";
                        }
                        if (value is string)
                        {
                            // Quotes inside are doubled, then characters with meaning in a URL are
                            // percent-encoded, '%' first so the escapes added later are not
                            // encoded again: "O'Neil & Co" gives "'O''Neil%20%26%20Co'".
                            return string.Format("'{0}'", value.ToString().Replace("'", "''"))
                                    .Replace("%", "%25").Replace(" ", "%20").Replace("+", "%2B").Replace("/", "%2F").Replace("?", "%3F").Replace("#", "%23").Replace("&", "%26");                         
                        }
                        if (value is DateTime)
                        {
                            // Written in sortable form with a Z suffix, as
                            // datetime'yyyy-MM-ddTHH:mm:ssZ'; fractions of a second are dropped.
                            return string.Format("datetime'{0}Z'", ((DateTime)value).ToString("s")); //universaltime                                
                        }
                        // Booleans and integers are OData literals of their own, written without
                        // quotes.
                        if (value is bool)
                        {
                            return (bool)value ? "true" : "false";
                        }
                        if (value is byte || value is short || value is int || value is long)
                        {
                            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
                        }
                        // Other numbers such as double or decimal, and any other type, are written
                        // as a quoted, escaped literal of their default string form.
                        return string.Format("'{0}'", value).Replace("%", "%25").Replace(" ", "%20").Replace("+", "%2B").Replace("/", "%2F").Replace("?", "%3F").Replace("#", "%23").Replace("&", "%26");                         
                    }
                }
                /// <summary>
                /// The response format requested from the service
                /// </summary>
                public enum DataFormat { Default, Atom, Json }
                /// <summary>
                /// Reads the results of a query or batch of queries
                /// </summary>
                public interface Reader
                {
                    /// <summary>
                    /// Must be set before NextQuery to take effect, since that is when the request
                    /// is sent.
                    /// </summary>
                    DataFormat DataFormat { get; set; }
                    /// <summary>
                    /// gets the query or result expression that is currently in scope
                    /// </summary>
                    Query CurrentQuery { get; }
                    /// <summary>
                    /// Gets the value of the current result as an entity object
                    /// </summary>
                    Entity CurrentEntity { get; }
                    /// <summary>
                    /// gets the entity set information of the current query in scope. [Metadata about properties also available]
                    /// </summary>                
                    EntitySetInfo CurrentEntitySet { get; }
                    /// <summary>
                    /// Gets the URL to address the instance in the current entity set
                    /// </summary>
                    string CurrentEntityUrl { get; }
                    /// <summary>
                    /// Gets the metadata for the entity type in the current entity set [Metadata about properties also available]
                    /// </summary>
                    EntityTypeInfo CurrentEntityType { get; }
                    /// <summary>
                    /// Gets the metadata for the current property
                    /// </summary>
                    EntityPropertyInfo CurrentProperty { get; }
                    /// <summary>
                    /// Gets the raw name of the current property in scope
                    /// </summary>
                    string CurrentPropertyAlias { get; }
                    /// <summary>
                    /// Gets the value of the current property
                    /// </summary>
                    object CurrentPropertyValue { get; }
                    /// <summary>
                    /// Gets the url of the current query or result
                    /// </summary>
                    string CurrentURL { get; }
                    /// <summary>
                    /// Gets the current link propety
                    /// </summary>
                    string CurrentLinkProperty { get; }
                    Uri CurrentLinkUrl { get; }

                    /// <summary>
                    /// Move to the next query in a batch process
                    /// </summary>
                    /// <returns></returns>
                    bool NextQuery();
                    /// <summary>
                    /// Move to the next result in the current query
                    /// </summary>
                    /// <returns></returns>
                    bool NextEntity();
                    /// <summary>
                    /// Move to the next peroperty in the current result row
                    /// </summary>
                    /// <returns></returns>
                    bool NextProperty();

                    /// <summary>
                    /// Gets execution errors that were thrown when moving to the next result
                    /// </summary>
                    Exception Exception { get; }

                    /// <summary>
                    /// Gets the current row number being parsed
                    /// </summary>
                    int CurrentRow { get; }


                }
            }

            /// <summary>
            /// available serach operatores
            /// </summary>
            public enum FilterOperator {
                                        /// <summary>
                                        /// Numeric values index OData.FilterOperatorStrings: 1
                                        /// (Equal) gives "=", 9 (Contains) gives "Contains", and 0
                                        /// (Unset) the empty string. FilterClause.Validate rejects
                                        /// Unset.
                                        /// </summary>
                                        Unset = 0, Equal = 1, NotEqual = 2,
                                        GreaterThan = 3, GreaterThanOrEqual = 4,
                                        LessThan = 5, LessThanOrEqual = 6,
                                        StartsWith = 7, EndsWith = 8, Contains = 9
                                 }
        }

        #region OData
        /// <summary>
        /// Constants to make referenes into the view model consistent
        /// </summary>
        public static class DataItemBrowserFormats
        {
            /// <summary>
            /// URI Prefix for 'Tag' DataItem        
            /// </summary>
            public const string TagFormatPrefix = "DAS://Tag/";

            /// <summary>
            /// URI Format for 'Tag' DataItem
            /// </summary>
            public const string TagFormat = "DAS://Tag/{0}";

            /// <summary>
            /// URI Prefix for 'OData' DataItem
            /// </summary>
            public const string EntityFormatPrefix = "DAS://OData/";

            /// <summary>
            /// URI Format for 'OData' DataItem
            /// </summary>
            public const string EntityFormat = "DAS://OData/{0}";

            /// <summary>
            /// URI Prefix for 'ModelTag' DataItem
            /// </summary>
            public const string ModelTagFormatPrefix = "DAS://ModelTag/";

            /// <summary>
            /// URI Format for 'ModelTag' DataItem
            /// </summary>
            public const string ModelTagFormat = "DAS://ModelTag/{0}/{1}";
        }

        /// <summary>
        /// Negative values are failures: ExecutionError when resolving a model tag threw, BadFormat
        /// when the id does not parse or resolve. None means a model tag's query ran but returned
        /// no row.
        /// </summary>
        public enum ReferenceType {ExecutionError = -2 , BadFormat = -1, None = 0, OData, Tag}
        /// <summary>
        /// Explicit values start at 1, so the default value 0 is no member, and the handler
        /// constructors then leave QueryUrl null.
        /// </summary>
        public enum QueryType { Custom = 1, EntitySet =2 , TagSource=3 , DataService =4}
        #endregion

        /// <summary>
        /// Parses a reference key and determines if it is an OData, Tag, ModelTag, or malformed reference
        /// </summary>
        /// <param name="referenceId"></param>
        /// <param name="url"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public ReferenceType GetReferenceDetails(string referenceId, out string url, out string error)
        {
            // Both outputs are null unless a branch sets them.
            url = null;
            error = null;
            if (string.IsNullOrWhiteSpace(referenceId))
            {
                return ReferenceType.BadFormat;
            }

            if (referenceId.StartsWith(DataItemBrowserFormats.TagFormatPrefix))
            {
                // This is a DataChannel reference
                url = referenceId.Substring(DataItemBrowserFormats.TagFormatPrefix.Length);
                return ReferenceType.Tag;
            }


            if (referenceId.StartsWith(DataItemBrowserFormats.ModelTagFormatPrefix))
            {

                // This is  model tag,  use format to lookup key format
                var refParts = referenceId.Substring(DataItemBrowserFormats.ModelTagFormatPrefix.Length).Split('/');
                if (refParts.Length != 2)
                {
                    return ReferenceType.BadFormat;
                }
                var item = refParts[0];
                var key = refParts[1];

                // The entity set name is the text before the first '(' of the item, here "Assets",
                // matched case-sensitively.
                int keydelim = item.IndexOf("(");

                if (keydelim == -1)
                {
                    return ReferenceType.BadFormat;
                }

                string entitySetName = item.Substring(0, keydelim);
                var es = EntitySets.Where(es_ => es_.EntitySetName.Equals(entitySetName)).FirstOrDefault();
                if (es == null)
                {
                    return ReferenceType.BadFormat;
                }
                // The item is appended to the set's service URL to address one entity, e.g.
                // "S/Assets(7)".
                string query = string.Format("{0}/{1}", es.ServiceUrl, item);


                try
                {
                    // The first property of that entity whose alias equals key exactly supplies
                    // the tag reference. An empty or non-string value is BadFormat, and an entity
                    // without such a property falls through to BadFormat below.
                    var reader = CreateQuery(query).Execute();
                    if (reader != null)
                    {
                        //execute the query
                        if (reader.NextQuery())
                        {
                            if (reader.NextEntity())
                            {
                                // This goes call for every property in the reader
                                while (reader.NextProperty())
                                {
                                    // Check the reference name for DataChannelEntity
                                    if (reader.CurrentPropertyAlias.Equals(key))
                                    {
                                        url = reader.CurrentPropertyValue as string;
                                        if (string.IsNullOrWhiteSpace(url))
                                        {
                                            return ReferenceType.BadFormat;
                                        }
                                        return ReferenceType.Tag;
                                    }
                                }
                            }
                            else
                            {
                                return ReferenceType.None;
                            }
                        }
                        else
                        {
                            return ReferenceType.None;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception from running the query is reported as ExecutionError, with its
                    // message in error.
                    error = e.Message;
                    return ReferenceType.ExecutionError;
                }
                return ReferenceType.BadFormat;
            }

            if (referenceId.StartsWith(DataItemBrowserFormats.EntityFormatPrefix))
            {
                // resolve OData reference                
                string item = referenceId.Substring(DataItemBrowserFormats.EntityFormatPrefix.Length);
                // Split string 
                int keydelim = item.IndexOf("(");
                if (keydelim == -1)
                {
                    return ReferenceType.BadFormat;
                }

                string entitySetName = item.Substring(0, keydelim);
                var es = EntitySets.Where(es_ => es_.EntitySetName.Equals(entitySetName)).First();
                url = string.Format("{0}/{1}", es.ServiceUrl, item);
                return ReferenceType.OData;
            }

            // no match
            url = null;
            // Ids with none of the three prefixes are BadFormat.
            return ReferenceType.BadFormat;
        }

        #endregion
    }
}
