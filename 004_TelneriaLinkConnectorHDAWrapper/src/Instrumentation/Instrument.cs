/*
 * Records one session against a live HDA server as a ServerInstance tree and saves or loads that
 * tree as XML. InstrumentServer runs connect, status, attribute listing, browsing and disconnect
 * in that order. Each step stores its value or its exception in a CallOutcome or VoidCallOutcome,
 * so a failure is recorded and the later steps still run. Browse pages through one branch at a
 * time and creates a trend for every item it finds, to read the item's attributes and, if enabled,
 * its raw values. It then recurses into child branches. The attribute ID-to-name map built from
 * the server's attributes is passed down through every Browse call to label attribute reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using Opc;
using Opc.Hda;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda;

namespace Telneria.Link.Connector.HDA.Wrapper.Instrumentation
{
    public class Instrument
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        /// <summary>
        /// Serializes the whole ServerInstance with two-space indentation and CRLF line ends; the
        /// using declarations dispose the XmlWriter before the StreamWriter, so the XML is flushed
        /// before the file is closed.
        /// </summary>
        public static void WriteToXmlFile(ServerInstance serverInstance, string filename)
        {
            var xmlSettings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace
            };
            var writer = new XmlSerializer(typeof(ServerInstance));
            using TextWriter wfile = new StreamWriter(filename);
            using var xmlWriter = XmlWriter.Create(wfile, xmlSettings);
            writer.Serialize(xmlWriter, serverInstance);
        }

        /// <summary>
        /// Inverse of WriteToXmlFile; XmlSerializer reports malformed or mismatched XML as an
        /// InvalidOperationException, which is not caught here.
        /// </summary>
        public static ServerInstance ReadFromXmlFile(string filename)
        {
            var reader = new XmlSerializer(typeof(ServerInstance));
            using TextReader rfile = new StreamReader(filename);
            return (ServerInstance)reader.Deserialize(rfile);
        }

        /// <summary>
        /// Steps are not short-circuited: if Connect throws, GetStatus, GetAttributes,
        /// CreateBrowser and Disconnect are all still attempted and each failure lands in its own
        /// outcome field.
        /// </summary>
        public static ServerInstance InstrumentServer(GalneLin.Hda.Server server, InstrumentationSettings settings)
        {
            var serverInstance = new ServerInstance();
            serverInstance.Name = server.Name;
            serverInstance.URL = server.Url;
            serverInstance.ConnectCall = new VoidCallOutcome();
            log.InfoFormat("Instrumentation: Connecting to {0}", server.Url);
            try
            {
                server.Connect();
            }
            catch (Exception e)
            {
                serverInstance.ConnectCall.Error = new Error(e);
            }

            log.InfoFormat("Instrumentation: Retrieving status");
            serverInstance.GetStatusCall = new CallOutcome<ServerStatus>();
            try
            {
                serverInstance.GetStatusCall.Value = server.GetStatus();
            }
            catch (Exception e)
            {
                serverInstance.GetStatusCall.Error = new Error(e);
            }

            log.InfoFormat("Instrumentation: Instrumenting server attributes");
            // Maps attribute ID to name; Browse uses it to label each attribute value it reads,
            // and prunes its own copy when an ID is rejected by the server.
            var attributes = new Dictionary<int, string>();
            serverInstance.GetAttributesCall = new VoidCallOutcome();
            serverInstance.Attributes = new List<AttributeInstance>();
            serverInstance.AttributeErrors = new List<VoidCallOutcome>();
            // Starts as an empty array so that, when GetAttributes throws, the loop below simply
            // does nothing.
            var serverAttributes = new Opc.Hda.Attribute[0];
            try
            {
                serverAttributes = server.GetAttributes();
            }
            catch (Exception e)
            {
                serverInstance.GetAttributesCall.Error = new Error(e);
            }

            foreach (var attribute in serverAttributes)
                try
                {
                    // The name goes into the map before the AttributeInstance constructor runs, so
                    // an attribute that the constructor rejects for a missing Name or DataType
                    // still gets an ID entry used by Browse; a repeated ID keeps the last name.
                    attributes[attribute.ID] = attribute.Name;
                    serverInstance.Attributes.Add(new AttributeInstance(attribute));
                }
                catch (Exception e)
                {
                    // The ArgumentException thrown by AttributeInstance for a missing Name or
                    // DataType is kept here as an error-only entry, and the loop goes on with the
                    // next attribute.
                    serverInstance.AttributeErrors.Add(new VoidCallOutcome
                    {
                        Error = new Error(e)
                    });
                }

            log.Info("Instrumentation: " +
                     string.Format("Encountered {0} valid server attributes and ", serverInstance.Attributes.Count) +
                     string.Format("{0} attributes with errors", serverInstance.AttributeErrors.Count));

            log.Info("Instrumentation: Browsing items");
            ResultID[] results = null;
            serverInstance.CreateBrowserCall = new CallOutcome<ResultID[]>();
            IBrowser browser = null;
            try
            {
                // No filters are passed, so the browser sees the whole address space; the
                // ResultIDs it returns are stored even when empty.
                browser = server.CreateBrowser(null, out results);
                serverInstance.CreateBrowserCall.Value = results;
            }
            catch (Exception e)
            {
                serverInstance.CreateBrowserCall.Error = new Error(e);
            }

            // Created even when CreateBrowser failed, so the recorded tree always has a browser
            // node, possibly with no calls.
            serverInstance.BrowserInstance = new BrowserInstance();

            // Browsing starts at the root, shown by a null branch.
            if (browser != null) Browse(server, serverInstance, browser, null, attributes, settings);

            log.InfoFormat("Instrumentation: Disconnecting");
            serverInstance.DisconnectCall = new VoidCallOutcome();
            try
            {
                server.Disconnect();
            }
            catch (Exception e)
            {
                serverInstance.DisconnectCall.Error = new Error(e);
            }

            log.InfoFormat("Instrumentation: Done");

            return serverInstance;
        }

        /// <summary>
        /// Pages through the elements of one branch and, for every item, creates a trend and
        /// records AddItem, ReadAttributes and optionally ReadRaw. Branches that have children are
        /// collected and browsed recursively once this branch's paging has ended. The attribute map
        /// and key array are local to this call: pruning them affects later items in this call and
        /// in the calls it makes, but not the caller.
        /// </summary>
        private static void Browse(GalneLin.Hda.Server server, ServerInstance serverInstance, IBrowser browser, BrowseElement branch,
            Dictionary<int, string> attributes, InstrumentationSettings settings)
        {
            // ReadAttributes takes an int array, so the map's keys are copied once and then pruned
            // in place of being rebuilt per item.
            var attributesKeyArray = new int[attributes.Keys.Count];
            attributes.Keys.CopyTo(attributesKeyArray, 0);

            // Local to this call, so TagCountMax limits the elements counted within one branch;
            // every recursive call starts again from zero. Branch elements count as well as items.
            var tagCount = 0;
            const int maxElements = 1000;

            // Children are only queued here, so each branch is fully paged before any descent.
            var branchesToBrowse = new List<BrowseElement>();
            IBrowsePosition position = null;
            do
            {
                // The record is added before the call is made, so a failing Browse or BrowseNext
                // still appears with its Error.
                var browseCall = new BrowseCall();
                serverInstance.BrowserInstance.BrowseCalls.Add(browseCall);

                browseCall.Branch = branch;
                try
                {
                    BrowseElement[] elements = null;

                    if (position == null) // first time we will call Browse, following times we will call BrowseNext
                    {
                        browseCall.CallType = BrowseCall.BrowseCallType.Browse;
                        elements = browser.Browse(branch, maxElements, out position);
                    }
                    else
                    {
                        browseCall.CallType = BrowseCall.BrowseCallType.BrowseNext;
                        elements = browser.BrowseNext(maxElements, ref position);
                    }

                    // null elements means all done
                    if (elements == null)
                        break;

                    foreach (var element in elements)
                    {
                        tagCount++;

                        if (tagCount % 100 == 0)
                            log.InfoFormat(
                                "Instrumentation: {0} items browsed so far. Current Name: {1}   ItemName: {2}",
                                tagCount,
                                element.Name,
                                element.ItemName);

                        var browseElementInstance = new BrowseElementInstance
                        {
                            BrowseElement = element
                        };

                        browseCall.Results.Add(browseElementInstance);

                        if (element.HasChildren)
                            branchesToBrowse.Add(element);

                        if (element.IsItem)
                        {
                            var trendInstance = new TrendInstance();
                            serverInstance.TrendInstances.Add(trendInstance);

                            var trend = server.CreateTrend();
                            trendInstance.AddItemCall = new CallOutcome<Item>();
                            // Preset to the requested identifier so the record shows which item
                            // was attempted even when AddItem throws and leaves the Error set.
                            trendInstance.AddItemCall.Value = new Item(new ItemIdentifier(element.ItemPath, element.ItemName));
                            try
                            {
                                trendInstance.AddItemCall.Value = trend.AddItem(new ItemIdentifier(element.ItemPath, element.ItemName));
                            }
                            catch (Exception e)
                            {
                                trendInstance.AddItemCall.Error = new Error(e);
                            }

                            trend.AggregateID = 0;
                            trend.MaxValues = settings.ValueCaptureMaxValues;
                            trend.IncludeBounds = settings.ValueCaptureIncludeBounds;
                            try
                            {
                                // relative times such as NOW-12H can't be converted to DateTime, so use the string instead
                                trend.StartTime = new Time(System.Convert.ToDateTime(settings.ValueCaptureStartTime));
                            }
                            catch (Exception e)
                            {
                                // With the default "NOW-24MO", Convert.ToDateTime throws and the
                                // trend gets the relative-time string form.
                                trend.StartTime = new Time(settings.ValueCaptureStartTime);
                            }

                            try
                            {
                                trend.EndTime = new Time(System.Convert.ToDateTime(settings.ValueCaptureEndTime));
                            }
                            catch (Exception e)
                            {
                                trend.EndTime = new Time(settings.ValueCaptureEndTime);
                            }

                            // Only when AddItem actually put an item into the trend; otherwise
                            // attributes, raw values and the tag limit are all skipped for this
                            // element.
                            if (trend.Items.Count > 0)
                            {
                                ItemAttributeCollection itemAttributeCollection = null;
                                trendInstance.ReadAttributesCall = new CallOutcome<List<AttributeValueCollectionInstance>>();
                                try
                                {
                                    // Reads every attribute ID still in the key array for the
                                    // single item in this trend.
                                    itemAttributeCollection = trend.ReadAttributes(trend.Items[0], attributesKeyArray);
                                }
                                catch (Exception e)
                                {
                                    // A ResultIDException is taken to mean that some requested IDs
                                    // are not accepted. Each ID is read alone, those that throw
                                    // are dropped from both the array and the map, and the read is
                                    // retried once. For example, keys {1, 2, 5} where only 5 fails
                                    // become {1, 2}. If the retry throws, the outer catch records
                                    // it on the browse call and the remaining elements of this
                                    // page are skipped.
                                    if (e is ResultIDException)
                                    {
                                        var attributesToRemove = new List<int>();

                                        // felt it would be too slow to check for each attribute individually every time, just
                                        // do it once in case e.g. someone gave us a bogus attribute ID
                                        for (var i = 0; i < attributesKeyArray.Length; i++)
                                            try
                                            {
                                                // try to read attributes one at a time to see which one is causing the error, if
                                                // we assume it's just one attribute
                                                trend.ReadAttributes(trend.Items[0],
                                                    new[] { attributesKeyArray[i] });
                                            }
                                            catch (ResultIDException _)
                                            {
                                                attributesToRemove.Add(attributesKeyArray[i]);
                                            }

                                        // remove attribute IDs that caused ResultID errors to prevent those errors
                                        attributesKeyArray = attributesKeyArray.Where(x => !attributesToRemove.Contains(x)).ToArray();

                                        // remove names for attribute IDs that caused ResultID errors too
                                        attributes = attributes.Where(x => !attributesToRemove.Contains(x.Key)).ToDictionary(k => k.Key, v => v.Value);

                                        // try again
                                        itemAttributeCollection = trend.ReadAttributes(trend.Items[0], attributesKeyArray);
                                    }
                                    else
                                    {
                                        trendInstance.ReadAttributesCall.Error = new Error(e);
                                    }
                                }

                                // Stays null when the read failed, leaving ReadAttributesCall with
                                // only its Error.
                                if (itemAttributeCollection != null)
                                {
                                    trendInstance.ReadAttributesCall.Value = new List<AttributeValueCollectionInstance>();
                                    
                                    foreach (AttributeValueCollection attributeValueCollection in itemAttributeCollection)
                                    {
                                        // Each returned collection is labelled through the
                                        // attribute map; an ID that the map lacks raises
                                        // KeyNotFoundException, which the outer catch records on
                                        // the browse call.
                                        var attributeValueCollectionInstance = new AttributeValueCollectionInstance
                                        {
                                            AttributeName = attributes[attributeValueCollection.AttributeID],
                                            AttributeID = attributeValueCollection.AttributeID,
                                            ResultID = attributeValueCollection.ResultID,
                                            DiagnosticInfo = attributeValueCollection.DiagnosticInfo
                                        };

                                        trendInstance.ReadAttributesCall.Value.Add(attributeValueCollectionInstance);

                                        attributeValueCollectionInstance.AttributeValues = new List<AttributeValue>();
                                        foreach (AttributeValue attributeValue in attributeValueCollection)
                                        {
                                            attributeValueCollectionInstance.AttributeValues.Add(attributeValue);
                                        }
                                    }

                                }

                                // Raw values are read only when capture is enabled, using the
                                // window, MaxValues and bounds set on the trend above.
                                if (settings.ValueCaptureEnabled)
                                {
                                    trendInstance.ReadRawCall = new CallOutcome<ItemValueCollectionInstance>();

                                    ItemValueCollection itemValueCollection = null;
                                    try
                                    {
                                        // The trend holds exactly one item, so only the first
                                        // collection is kept.
                                        itemValueCollection = trend.ReadRaw()[0];
                                    }
                                    catch (Exception e)
                                    {
                                        trendInstance.ReadRawCall.Error = new Error(e);
                                    }

                                    if (itemValueCollection != null)
                                    {
                                        trendInstance.ReadRawCall.Value = new ItemValueCollectionInstance();
                                        trendInstance.ReadRawCall.Value.ResultIDInstance =
                                            new ResultIDInstance(itemValueCollection.ResultID);
                                        trendInstance.ReadRawCall.Value.ItemValueInstances =
                                            new List<ItemValueInstance>();

                                        foreach (ItemValue itemValue in itemValueCollection)
                                        {
                                            var itemValueInstance = new ItemValueInstance
                                            {
                                                Timestamp = itemValue.Timestamp
                                            };

                                            // A null value leaves ValueType and Value null; the
                                            // simulated trend then leaves the replayed value
                                            // unset.
                                            if (itemValue.Value != null)
                                            {
                                                itemValueInstance.ValueType =
                                                    itemValue.Value.GetType().FullName;
                                                // The value is kept as text alongside its full type
                                                // name so the simulated trend can convert it back on
                                                // replay.
                                                itemValueInstance.Value = itemValue.Value.ToString();
                                            }

                                            itemValueInstance.HistorianQuality = itemValue.HistorianQuality;

                                            itemValueInstance.QualityInstance = new QualityInstance();
                                            // Quality is split into its code and bit fields so it
                                            // can be rebuilt from QualityBits when replayed.
                                            itemValueInstance.QualityInstance.Code = itemValue.Quality.GetCode();
                                            itemValueInstance.QualityInstance.LimitBits = itemValue.Quality.LimitBits;
                                            itemValueInstance.QualityInstance.QualityBits =
                                                itemValue.Quality.QualityBits;
                                            itemValueInstance.QualityInstance.VendorBits = itemValue.Quality.VendorBits;

                                            trendInstance.ReadRawCall.Value.ItemValueInstances.Add(
                                                itemValueInstance);
                                        }
                                    }
                                }

                                // Ends the element loop once the count reaches TagCountMax. The
                                // do-while condition then stops paging too, so no further
                                // BrowseNext is made for this branch.
                                if (tagCount >= settings.TagCountMax)
                                {
                                    // ReSharper disable once LoopVariableIsNeverChangedInsideLoop
                                    break;
                                    // exit current foreach loop of browse elements
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Other failures keep paging for as long as the browser left a position.
                    browseCall.Error = new Error(e);
                    // A failed paging request would only be repeated with the same position, so
                    // paging of this branch ends here.
                    if (browseCall.CallType == BrowseCall.BrowseCallType.BrowseNext && browseCall.Results.Count == 0)
                        break;
                }
            } while (tagCount < settings.TagCountMax && position != null);

            // The position is released before recursing, so only one paging position per branch is
            // open at a time.
            if (position != null)
                position.Dispose();
            
            // Depth-first: each queued child gets its own paging loop, its own tag count and the
            // current state of the pruned attribute map.
            foreach (var element in branchesToBrowse)
                Browse(server, serverInstance, browser, element, attributes, settings);
        }
    }
}
