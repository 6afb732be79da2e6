/*
 * Wraps the CygNet point, historian and facility services for one domain and site. It builds the
 * service clients, indexes matching points as signals with optional quality signals, files
 * facilities under a site root asset, and reads history back as samples. Initialize must run first
 * to validate the config and fill default search filters. Connect then creates the clients that
 * the other calls reach through null-conditional access. Index walks the point tags for one filter
 * and passes each tag through ProcessPointTag and ProcessAsset, which share the caller's signal
 * and asset caches so repeated points and facilities are put once. GetSamples strips the quality
 * prefix from a DataId to read the underlying point's history.
 */
using CygNet.API.Core;
using CygNet.API.Facilities;
using CygNet.API.Historian;
using CygNet.API.Points;
using CygNet.Data.Core;
using CygNet.Data.Facilities;
using CygNet.Data.Historian;
using CygNet.Data.Points;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using System.Threading;

namespace Telneria.Link.Connector.CygNet
{
    public class CygNetClient
    {
        /// <summary>
        /// Prepended to a point's full id to form its quality signal's DataId; GetSamples strips it
        /// again, so "QUALITY:" + id and id read the same historian point, the former as point
        /// state names.
        /// </summary>
        public static readonly string QualityPrefix = "QUALITY:";

        /// <summary>
        /// Shared by all instances and used only by CreateGuid to hash text into a stable 16-byte
        /// value.
        /// </summary>
        private static MD5 md5 = MD5.Create();
        /// <summary>
        /// Set by Initialize: true when a parent facility attribute is configured, which makes
        /// ProcessAsset nest facilities under the parent they name instead of under group assets.
        /// </summary>
        private bool bindFacilities = false;
        /// <summary>
        /// Set by Initialize when FacilityGroupView has entries; it enables the group tree and the
        /// not-found group.
        /// </summary>
        private bool buildGroupView = false;

        /// <summary>
        /// These four service handles are created by Connect and cleared by Reset, so null here
        /// means not connected.
        /// </summary>
        private global::CygNet.API.Historian.Client vhsClient { get; set; } = null;
        private ConfigClient pntClient { get; set; } = null;
        private global::CygNet.API.Facilities.Client facClient { get; set; } = null;
        private DomainSiteService arsSiteService { get; set; } = null;

        private CygNetConnectionConfigV1 connectionConfig { get; set; }
        private IDatasourceConnectionServiceV2 connectionService { get; set; }

        /// <summary>
        /// Loaded lazily by Index only when quality signals are indexed; EvaluatePointState returns
        /// null until then.
        /// </summary>
        public PointMetadata pointMetaData { get; set; } = null;
        /// <summary>
        /// Fetched once by Index when facilities are indexed, then walked by GetAssetInput for
        /// every facility read.
        /// </summary>
        private ICollection<AttributeDefinition> attrDefinitions { get; set; }

        private ServiceInformation serviceInfo { get; set; } = new ServiceInformation();

        public CygNetClient()
        { }

        /// <summary>
        /// Stores the config and service, then validates them, returning false before any client
        /// exists when DomainId is below 1 or Site is blank. It also changes the config: a null
        /// filter map becomes empty, and an empty map gets one SiteService filter for the site,
        /// e.g. Site "S1" gives {"SiteService": ["S1"]}, so by default indexing searches the whole
        /// site.
        /// </summary>
        public bool Initialize(CygNetConnectionConfigV1 connectionConfig, IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionConfig = connectionConfig;
            this.connectionService = connectionService;

            if (connectionConfig == null || connectionConfig.DomainId < 1)
            {
                connectionService.Log?.Error("Error, CygNet DomainId is not provided in connection properties.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(connectionConfig.Site))
            {
                this.connectionService.Log?.Error("Error, CygNet Site is not provided in connection properties.");
                return false;
            }

            if (this.connectionConfig.SignalSearchFilters == null)
            {
                this.connectionConfig.SignalSearchFilters = new Dictionary<string, List<string>>();
            }

            if (this.connectionConfig.SignalSearchFilters.Any() == false)
            {
                this.connectionConfig.SignalSearchFilters["SiteService"] = new List<string>() { this.connectionConfig.Site };
            }

            // Both flags are computed only here, so later changes to ParentFacilityKey or
            // FacilityGroupView take effect only when Initialize runs again.
            this.bindFacilities = !string.IsNullOrWhiteSpace(this.connectionConfig.ParentFacilityKey);
            this.buildGroupView = this.connectionConfig.FacilityGroupView?.Any() == true;

            return true;
        }

        /// <summary>
        /// Drops every service handle and the cached point metadata, so IsConnected reports not
        /// initialized and metadata reloads on the next Index; attribute definitions are kept.
        /// </summary>
        private void Reset()
        {
            this.pntClient = null;
            this.vhsClient = null;
            this.facClient = null;
            this.arsSiteService = null;
            this.pointMetaData = null;
        }

        /// <summary>
        /// Needs the config stored by Initialize. Builds each service address as
        /// "[domain]site.SUFFIX", e.g. DomainId 5 and Site "S1" give "[5]S1.PNT", "[5]S1.VHS",
        /// "[5]S1.FAC" and "[5]S1.ARS". The facility client is created only when facilities are
        /// indexed, so GetAttributeDefinitions and GetAssetInput return null otherwise. Any
        /// exception resets all handles before it is rethrown, so no partial set of clients
        /// remains.
        /// </summary>
        public virtual void Connect()
        {
            try
            {
                var service = string.Format("[{0}]{1}", this.connectionConfig.DomainId, this.connectionConfig.Site);
                this.pntClient = new ConfigClient(new DomainSiteService(service + ".PNT"));
                this.vhsClient = new global::CygNet.API.Historian.Client(new DomainSiteService(service + ".VHS"));
                if (this.connectionConfig.IndexFacilites)
                {
                    this.facClient = new global::CygNet.API.Facilities.Client(new DomainSiteService(service + ".FAC"));
                }
                this.arsSiteService = new DomainSiteService(service + ".ARS");
            }
            catch (Exception ex)
            {
                this.Reset();
                throw ex;
            }
        }

        public virtual void Disconnect()
        {
            this.Reset();
        }

        /// <summary>
        /// Reports connected only when both the historian and point services return a service
        /// version; the facility and ARS services are not checked. An exception resets all handles,
        /// so later checks fail at once with "Client not initialized" until Connect runs again.
        /// </summary>
        public virtual CheckResult IsConnected()
        {
            if (vhsClient == null || pntClient == null)
            {
                return CheckResult.BuildFailure("Client not initialized");
            }
            try
            {
                return new CheckResult(serviceInfo.GetServiceVersion(this.vhsClient.SiteService) != null
                                     && serviceInfo.GetServiceVersion(this.pntClient.SiteService) != null,
                                     "Error: No ServiceVersion returned from datasource");
            }
            catch (Exception ex)
            {
                this.Reset();
                return CheckResult.BuildFailure("Exception checking if connected to datasource - " + ex.ToExceptionMessage());
            }
        }

        public virtual ICollection<AttributeDefinition> GetAttributeDefinitions()
        {
            return this.facClient?.GetAttributeDefinitions();
        }

        /// <summary>
        /// Returns null when the point client has not been created.
        /// </summary>
        public virtual IList<PointTag> GetPointTagList(FilterCriteria filter, CancellationToken cancellation)
        {
            return this.pntClient?.GetPointTagList(filter, cancellation);
        }

        /// <summary>
        /// Indexes every point whose property equals value, ignoring case. It first loads point
        /// metadata and attribute definitions if they are needed and not yet loaded. It then puts
        /// the site root asset, whose DataId is a hash of the site name so repeated calls reuse one
        /// id, and optionally puts the not-found group under it. Each matching tag then goes to
        /// ProcessPointTag. The caller owns both caches and shares them across calls, so a point or
        /// facility handled by an earlier filter is skipped.
        /// </summary>
        public void Index(string propertyId, string value, HashSet<String> signalCache, HashSet<String> assetCache)
        {            
            var cancellation = new CancellationTokenSource();
            if (this.pointMetaData == null && this.connectionConfig.IndexSignalQuality)
            {
                this.pointMetaData = this.LoadPointMetaData();
            }
            if (this.attrDefinitions == null && this.connectionConfig.IndexFacilites)
            {
                this.attrDefinitions = this.GetAttributeDefinitions();
            }
                                   
            CygNetCoreProperties.CygNetProperty propId = CygNetCoreProperties.CygNetProperty.PointIdFull;
            // propertyId must name a CygNetProperty member, case ignored, such as "PointIdFull";
            // otherwise the call logs and returns before putting any asset.
            if (!Enum.TryParse(propertyId, ignoreCase: true, out propId))
            {
                this.connectionService.Log?.ErrorFormat("Error, CygNet PropertyId='{0}' is not valid.", propertyId);
                return;
            }

            var siteRootAsset = new PutAssetInputV1()
            {
                Name = connectionConfig.Site,
                DataId = CreateGuid(connectionConfig.Site)
            };
            connectionService.PutRootAsset(siteRootAsset);

            PutAssetInputV1 notFoundAssetRoot = null;
            // The not-found group exists only when facilities are indexed, a group view is
            // configured and NotFoundGroup is non-blank; otherwise it stays null and ProcessAsset
            // falls back to the site root.
            if (connectionConfig.IndexFacilites && buildGroupView && string.IsNullOrWhiteSpace(connectionConfig.NotFoundGroup) == false)
            {
                notFoundAssetRoot = new PutAssetInputV1
                {
                    Name = connectionConfig.NotFoundGroup,
                    DataId = CreateGuid(connectionConfig.NotFoundGroup)
                };
                this.connectionService.PutAsset(notFoundAssetRoot);
                this.connectionService.PutRelationship(
                    new AssetTreeSingleInputV1
                    {
                        ParentDataId = siteRootAsset.DataId,
                        ChildDataId = notFoundAssetRoot.DataId,
                    });
            }

            var filterCriteria = new FilterCriteria()
            {
                PropertyId = propId,
                Value = value,
                ComparisonOperator = ComparisonOperator.Equals,
                ComparisonMethod = ComparisonMethod.CaseInsensitive
            };

            // The count only feeds the debug log line below.
            var count = 0;
            foreach (var cygPt in GetPointTagList(filterCriteria, cancellation.Token))
            {
                ProcessPointTag(cygPt, siteRootAsset, notFoundAssetRoot, signalCache, assetCache);
                count++;
            }
            this.connectionService.Log?.DebugFormat("Filter: '{0}' = '{1}', Found: [{2}] signals.", propertyId, value, count);
        }
        
        public enum CygNetPointType { Analog, Digital, Enumeration, String }

        /// <summary>
        /// Maps the record's data type code to a point type, ignoring case: "AI" or "ao" give
        /// Analog, "di"/"do" Digital, "ei"/"eo" Enumeration, and any other code or a null record
        /// gives String.
        /// </summary>
        private CygNetPointType GetPointType(PointConfigRecord ptRec)
        {
            CygNetPointType retPointType = CygNetPointType.String; 
            if (ptRec == null)
            {
                return retPointType;
            }
            switch (ptRec.PointDataType.ToLower())
            {
                case "ai":
                case "ao":
                    retPointType = CygNetPointType.Analog;
                    break;
                case "di":
                case "do":
                    retPointType = CygNetPointType.Digital;
                    break;
                case "ei":
                case "eo":
                    retPointType = CygNetPointType.Enumeration;
                    break;
                case "si":
                case "so":
                default:
                    retPointType = CygNetPointType.String;
                    break;
            }
            return retPointType;
        }

        /// <summary>
        /// Only Analog and Digital count as numeric; Enumeration and String points get "string" as
        /// their unit of measure.
        /// </summary>
        private bool IsStringType(CygNetPointType pointType)
        {
            switch (pointType)
            {
                case CygNetPointType.Analog:
                case CygNetPointType.Digital:
                    return false;
                default:
                    break;
            }
            return true; 
        }

        /// <summary>
        /// Gives a deterministic id: the MD5 of the text's UTF-16 bytes is exactly the 16 bytes a
        /// Guid needs, so the same text yields the same DataId on every run. Null or blank text
        /// yields Guid.Empty's string.
        /// </summary>
        private string CreateGuid(string text)
        {
            Guid guid = Guid.Empty;        

            if (string.IsNullOrWhiteSpace(text) == false)
            {
                byte[] bytes = md5.ComputeHash(Encoding.Unicode.GetBytes(text));
                guid = new Guid(bytes);
            }
            return guid.ToString();
        }

        /// <summary>
        /// Returns a new metadata object on every call, unloaded when the ARS handle is null. A
        /// failed load is only logged, together with each error and warning the service reports, so
        /// callers always receive a non-null object.
        /// </summary>
        public virtual global::CygNet.API.Core.PointMetadata LoadPointMetaData()
        {
            IEnumerable<string> errors = null;
            IEnumerable<string> warnings = null;

            var metaData = new global::CygNet.API.Core.PointMetadata();
            if (this.arsSiteService == null)
            {
                return metaData;
            }

            if (metaData.LoadMetadataFromService(this.arsSiteService, ref errors, ref warnings))
            {
                this.connectionService.Log?.Debug("LoadPointMetaData: Point metadata is loaded.");
            }
            else
            {
                this.connectionService.Log?.Error("LoadPointMetaData: Error, failed to load Point metadata.");
            }

            if (errors != null)
            {
                errors.ToList().ForEach((string error) =>
                {
                    this.connectionService.Log?.ErrorFormat("LoadPointMetaData: Error = {0}", error);
                });
            }
            if (warnings != null)
            {
                warnings.ToList().ForEach((string warning) =>
                {
                    this.connectionService.Log?.WarnFormat("LoadPointMetaData: Warning = {0}", warning);
                });
            }
            return metaData;
        }

        public virtual PointConfigRecord ReadPointRecord(PointTag tag)
        {
            return this.pntClient?.ReadPointRecord(tag);
        }

        /// <summary>
        /// Puts one signal for a point and links it to its facility asset. Points already in
        /// signalCache are skipped, and inactive points are never put. The name is the UDC, or the
        /// long id when UDC is null, followed by the description, e.g. UDC "PRES" and description
        /// "Tubing" give "PRES Tubing". The signal's DataId is the full point id.
        /// </summary>
        public void ProcessPointTag(PointTag cygPt, PutAssetInputV1 siteRootAsset, PutAssetInputV1 notFoundAssetRoot, HashSet<string> signalCache, HashSet<string> assetCache)
        {            
            var pointIdFull = cygPt.GetTagPointIdFull();
            if (signalCache.Contains(pointIdFull))
            {
                return;
            }

            var ptRec = ReadPointRecord(cygPt);
            if (ptRec.IsActive == false)
            {
                return;
            }

            var name = cygPt.UDC ?? cygPt.LongId;
            if (string.IsNullOrWhiteSpace(ptRec.Description) == false)
            {
                name += " " + ptRec.Description;
            }

            var ptType = this.GetPointType(ptRec);
            // Units fall back from primary to alternate, while non-numeric point types get
            // "string" instead.
            var signal = new SignalWithIdInputV1
            {
                Name = name,
                DataId = pointIdFull,
                ValueUnitOfMeasure = IsStringType(ptType) ? "string" : ptRec.PrimaryUnits ?? ptRec.AlternateUnits,
                Description = ptRec.Description,
                AdditionalProperties = new List<ScalarPropertyV1>
                {
                   new ScalarPropertyV1()
                   {
                    Name = "UDC",
                    Value = cygPt.UDC
                    },
                   new ScalarPropertyV1()
                       {
                            Name = "Point ID",
                            Value = cygPt.PointId
                        },
                          new ScalarPropertyV1()
                       {
                            Name = "Long Point ID",
                            Value = cygPt.LongId
                        },
                    new ScalarPropertyV1()
                       {
                            Name = "Point ID Full",
                            Value = pointIdFull
                        },
                        new ScalarPropertyV1()
                       {
                            Name = "Data Type",
                            Value = ptType.ToString("G")
                        },
                        new ScalarPropertyV1()
                       {
                            Name = "Facility ID",
                            Value = cygPt.FacilityId
                        },
                        new ScalarPropertyV1()
                       {
                            Name = "Online Retention",
                            Value = ptRec.HistoryOnLineDays,
                            UnitOfMeasure = "day"
                        }
                }            
            };
            this.connectionService.PutSignal(signal);
            signalCache.Add(pointIdFull);

            SignalWithIdInputV1 qualitySignal = null;
            // The quality signal reuses the point's name and description with a suffix, and it is
            // always a string signal because GetSample fills it with point state names.
            if (this.connectionConfig.IndexSignalQuality)
            {
                qualitySignal = new SignalWithIdInputV1
                {
                    Name = signal.Name + " Quality",
                    DataId = CygNetClient.QualityPrefix + pointIdFull,
                    Description = ptRec.Description + " Signal Quality",
                    ValueUnitOfMeasure = "string"
                };
                this.connectionService.PutSignal(qualitySignal);
            }

            FacilityTag facilityTag = null;
            // A facility already in assetCache is linked directly. Otherwise its record is read
            // and ProcessAsset places it in the tree. When no record comes back, assetDataId is
            // cleared so neither signal gets an asset parent.
            if (this.connectionConfig.IndexFacilites)
            {
                facilityTag = cygPt.GetFacilityTag();
                if (facilityTag != null )
                {
                    var assetDataId = facilityTag.GetFacilityTag();
                    if (assetCache.Contains(assetDataId) == false)
                    {
                        var assetInput = this.GetAssetInput(facilityTag);
                        if (assetInput != null)
                        {
                            ProcessAsset(assetInput, siteRootAsset, notFoundAssetRoot, assetCache);
                        }
                        else
                        {
                            assetDataId = null;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(assetDataId) == false)
                    {
                        this.connectionService.PutRelationship(
                            new AssetTreeSingleInputV1
                            {
                                ParentDataId = assetDataId,
                                ChildDataId = signal.DataId,
                            });
                        if (qualitySignal != null)
                        {
                            this.connectionService.PutRelationship(
                                new AssetTreeSingleInputV1
                                {
                                    ParentDataId = assetDataId,
                                    ChildDataId = qualitySignal.DataId,
                                });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts one facility asset under a parent and caches its DataId. If a parent attribute is
        /// configured and non-blank on this asset, the parent is the facility it names, read and
        /// processed first when not cached; an unreadable parent leaves the asset under the site
        /// root. Otherwise, with a group view, the asset goes under the deepest group built from
        /// its attribute values, or under the not-found group when the first value is blank. When
        /// no parent is found, it goes under the site root.
        /// </summary>
        public void ProcessAsset(PutAssetInputV1 assetInput, PutAssetInputV1 siteRootAsset, PutAssetInputV1 notFoundAssetRoot, HashSet<string> assetCache)
        {
            if (assetInput == null)
            {
                return;
            }
            ScalarPropertyV1 prop = null;
            string parentDataId = null;
            
            if (this.bindFacilities
                && (prop = assetInput.Properties?.FirstOrDefault(x => string.Compare(x.Name, this.connectionConfig.ParentFacilityKey, ignoreCase: true) == 0)) != null
                && string.IsNullOrWhiteSpace(prop.Value?.ToString()) == false)
            {
                parentDataId = prop.Value.ToString();
                if (assetCache.Contains(parentDataId) == false)
                {
                    var parentAssetInput = this.GetAssetInput(new FacilityTag(parentDataId));
                    if (parentAssetInput != null)
                    {
                        // Recurses up the parent chain. Parents already in the cache stop the
                        // recursion, and each parent is cached before it is visited so a cycle ends.
                        assetCache.Add(parentDataId);
                        ProcessAsset(parentAssetInput, siteRootAsset, notFoundAssetRoot, assetCache);
                    }
                    else
                    {
                        parentDataId = null;
                    }
                }
            }
            else
            {
                parentDataId = null;
                if (this.buildGroupView)
                {
                    // Each group's id hashes the whole trail so far, e.g. values "North" then "F1"
                    // hash "North|" and then "North|F1|", so equal names under different parents
                    // stay distinct. The first blank value stops the walk, and the asset attaches
                    // to the last group built.
                    var groupTrail = "";
                    foreach (var token in this.connectionConfig.FacilityGroupView)
                    {
                        var group = "";
                        prop = assetInput.Properties?.FirstOrDefault(x => string.Compare(x.Name, token, ignoreCase: true) == 0);
                        if (prop != null)
                        {
                            group = prop.Value?.ToString();
                        }
                        if (string.IsNullOrWhiteSpace(group))
                        {
                            break;
                        }

                        groupTrail += group + "|";
                        var assetDataId = CreateGuid(groupTrail);
                        // A group that is already cached is neither put nor linked again, but it
                        // still becomes the parent of the next level.
                        if (assetCache.Contains(assetDataId) == false)
                        {
                            var groupAsset = new PutAssetInputV1
                            {
                                Name = group,
                                DataId = assetDataId
                            };

                            // The first level hangs under the site root, and each deeper level
                            // hangs under the group before it.
                            if (string.IsNullOrWhiteSpace(parentDataId) == false)
                            {
                                connectionService.PutAsset(groupAsset);

                                this.connectionService.PutRelationship(new AssetTreeSingleInputV1()
                                {
                                    ParentDataId = parentDataId,
                                    ChildDataId = assetDataId,
                                });
                            }
                            else
                            {
                                connectionService.PutAsset(groupAsset);
                                this.connectionService.PutRelationship(new AssetTreeSingleInputV1()
                                {
                                    ParentDataId = siteRootAsset.DataId,
                                    ChildDataId = assetDataId,
                                });
                            }
                            assetCache.Add(assetDataId);
                        }
                        parentDataId = assetDataId;
                    }

                    // No value at the first level: fall back to the not-found group, which is null
                    // when that group was not created.
                    if (string.IsNullOrWhiteSpace(parentDataId))
                    {
                        parentDataId = notFoundAssetRoot?.DataId;
                    }
                }
            }

            // Both branches put the asset; only the chosen parent differs.
            if (string.IsNullOrWhiteSpace(parentDataId) == false)
            {
                this.connectionService.PutAsset(assetInput);
                this.connectionService.PutRelationship(new AssetTreeSingleInputV1()
                {
                    ParentDataId = parentDataId,
                    ChildDataId = assetInput.DataId,
                });
            }
            else 
            {
                connectionService.PutAsset(assetInput);
                this.connectionService.PutRelationship(new AssetTreeSingleInputV1()
                {
                    ParentDataId = siteRootAsset.DataId,
                    ChildDataId = assetInput.DataId,
                });
            }
            assetCache.Add(assetInput.DataId);
        }

        /// <summary>
        /// Turns a historical entry into a point state name using the loaded metadata; null when
        /// metadata was never loaded or the evaluation returns null.
        /// </summary>
        public virtual string EvaluatePointState(HistoricalEntry entry)
        {           
            return this.pointMetaData?.EvaluatePointState(entry)?.Name;
        }

        /// <summary>
        /// Builds an asset from a facility record, or returns null when the facility client is null
        /// or the read returns nothing. The DataId is the facility tag string, the value
        /// ProcessPointTag checks in assetCache. The name falls back to the facility id when the
        /// description is blank. After six fixed properties, each in-use attribute with a non-blank
        /// value is added, named by its description or else its column name. ProcessAsset searches
        /// this list for the parent key and the group view tokens.
        /// </summary>
        public virtual PutAssetInputV1 GetAssetInput(global::CygNet.Data.Core.FacilityTag facTag)
        {            
            var rec = this.facClient?.ReadFacility(facTag);
            if (rec == null)
            {
                return null;
            }

            var input = new PutAssetInputV1
            {
                Name = !string.IsNullOrWhiteSpace(rec.Description) ? rec.Description : facTag.FacilityId,
                DataId = facTag.GetFacilityTag(),
                Description = rec.Description,
                Properties = new List<ScalarPropertyV1>
                {
                  new ScalarPropertyV1()
                  {
                      Name = "Type",
                      Value = rec.Type
                  },
                  new ScalarPropertyV1()
                  {
                      Name = "Category",
                      Value = rec.Category
                  },
                  new ScalarPropertyV1()
                  {
                      Name = "IsActive",
                      Value = rec.IsActive
                  },
                  new ScalarPropertyV1()
                  {
                      Name = "Facility ID",
                      Value = facTag.FacilityId
                  },
                  new ScalarPropertyV1()
                  {
                      Name = "Site",
                      Value = facTag.Site
                  },
                  new ScalarPropertyV1()
                  {
                      Name = "Service",
                      Value = facTag.Service
                  },
                }
            };

            foreach (var attr in this.attrDefinitions)
            {
                if (attr.InUse == true)
                {
                    var value = rec.GetNamedProperty(attr.AttributeProperty)?.ToString();
                    if (string.IsNullOrWhiteSpace(value) == false)
                    {
                        input.Properties.Add(
                            new ScalarPropertyV1()
                            {
                            Name = (!string.IsNullOrWhiteSpace(attr.Description)) ? attr.Description : attr.ColumnName,
                            Value = value,
                            });
                    }
                }
            }
            return input;
        }

        public virtual IEnumerable<HistoricalEntry> GetHistoricalEntries(global::CygNet.Data.Historian.Name name, DateTime start, DateTime end, bool includeDeleted)
        {
            return this.vhsClient?.GetHistoricalEntries(name, start, end, includeDeleted);
        }

        /// <summary>
        /// A quality point ignores the stored value and uses the evaluated state name. For other
        /// points, doubles and integers pass through as double and long. String entries are
        /// converted by point type: analog text is parsed as a double, and digital text becomes 1
        /// when it matches DigitalOnString after trimming and ignoring case (e.g. " on " against
        /// "ON"), else 0. Other point types keep the trimmed text. Any other value type yields a
        /// sample with a null value.
        /// </summary>
        private Sample GetSample(HistoricalEntry entry, CygNetPointType ptType, bool isQualityPoint, PointConfigRecord ptConfigRecord)
        {
            object val = null;

            if (isQualityPoint)
            {
                val = this.EvaluatePointState(entry);
            }
            else
            {
                switch (entry.ValueType)
                {
                    case HistoricalEntryValueType.Double:
                        val = entry.GetValueAsDouble();
                        break;
                    case HistoricalEntryValueType.Integer:
                        val = entry.GetValueAsInt64();
                        break;
                    case HistoricalEntryValueType.String:
                        switch (ptType)
                        {
                            case CygNetPointType.Analog:
                                val = double.Parse(entry.GetValueAsString());
                                break;
                            case CygNetPointType.Digital:
                                val = (string.Compare(entry.GetValueAsString()?.Trim(), ptConfigRecord.DigitalOnString, ignoreCase: true) == 0) ? 1 : 0;
                                break;
                            default:
                                val = entry.GetValueAsString()?.Trim();
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }

            return new Sample(new TimeInstant(entry.Timestamp), val);
        }

        /// <summary>
        /// A DataId that starts with the quality prefix reads the same point, e.g. "QUALITY:X"
        /// reads the history of "X" as state names. Because this is an iterator, nothing runs,
        /// including the point record read, until the caller starts enumerating; deleted entries
        /// are excluded.
        /// </summary>
        public IEnumerable<Sample> GetSamples(string pointId, DateTime startTime, DateTime endTime)
        {            
            var isQualityPoint = false;

            if (pointId.IndexOf(CygNetClient.QualityPrefix) == 0)
            {
                isQualityPoint = true;
                pointId = pointId.Substring(CygNetClient.QualityPrefix.Length);
            }

            var ptConfigRecord = ReadPointRecord(new PointTag(pointId));
            var ptType = GetPointType(ptConfigRecord);

            this.connectionService.Log?.DebugFormat("Parameter DataId: {0}", pointId);
            foreach (var entry in GetHistoricalEntries(new global::CygNet.Data.Historian.Name() { ID = pointId }, startTime, endTime, includeDeleted: false))
            {
                yield return GetSample(entry, ptType, isQualityPoint, ptConfigRecord);
            }            
        }
    }
}
