/*
 * Runs an event frame search in one AF database of one PI system, picking the query style from the
 * AF SDK version string given to the constructor. SearchForEventFrames first finds the database
 * named by the parsed data ID and builds the partition filters from it. A full-form
 * EventFrameSearch string in the config is used on its own and sent straight to FindObjects.
 * Otherwise each filter is taken from a partition or from the config, and the root frame and
 * template are resolved to AF objects. The request then goes to FindEventFrames with explicit
 * arguments (below 2.5), FindEventFrames with a token string (2.5 up to 2.10), or FindObjects with
 * a token string.
 */
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.AFEventFrames.Config;
using System;
using System.IO;
using System.Reflection;
using log4net;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Wrapper.Real;
using Telneria.Link.Connector.PI.Common.Utilities;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;


namespace Telneria.Link.Connector.AFEventFrames
{
    
    public class AFEventFrameSearchWidget
    {
        
        private IPISystem piSystem;
        private string afsdkVersion;
        public ILog Log => log;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static readonly AFSDKVersion MinimumVersionWithQueryParsing = AFSDKVersion.V_2_10_0;


        private PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();
        /// <summary>
        /// Parsed once in the constructor from afsdkVersion, so every version check except the
        /// server-version half of hasParentFilteringForSearch reads this value.
        /// </summary>
        private AFSDKVersion piSystemsVersion;

        public AFEventFrameSearchWidget(IPISystem piSystem, string afsdkVersion)
        {
            this.piSystem = piSystem;
            this.afsdkVersion = afsdkVersion;
            this.piSystemsVersion = this.afsdkVersion.FromVersionString();
        }

        
        /// <summary>
        /// Returns at most limit frames: offset and limit go to the SDK call, and the token-string
        /// branches also cut the result with Take(limit).
        /// </summary>
        public virtual IList<IAFEventFrame> SearchForEventFrames(ParsedDataId parsedDataId,
            EventFrameQueryConfigV1 efQueryConfig, AFTime afStartTime, AFTime afEndTime,
            int offset, int limit)
        {
            IAFDatabase db = null;
            // Linear scan comparing each database ID with a Guid built from AFDatabaseId; a
            // malformed ID string makes the Guid constructor throw FormatException before any
            // match.
            for (var i = 0; i < piSystem.Databases.Count; i++)
            {
                if (piSystem.Databases.ElementAt(i).ID == new Guid(parsedDataId.AFDatabaseId))
                {
                    db = piSystem.Databases.ElementAt(i);
                    break;
                }
            }
            if (db == null)
            {
                throw new ArgumentException("Failed to find AFDatabase for DataId " + parsedDataId.DataId +
                                            " and associated AFDatabaseId " + parsedDataId.AFDatabaseId);
            }
            
            var searchMode = ParseSearchMode(efQueryConfig);
            
            var partitionFilters = new PartitionFilters(parsedDataId, efQueryConfig);
            
            // Even if a config object uses a mixture of full-form and partitioned query,
            // We wan't to be hitting the OSI's SDK exactly once.
            // Therefore, our logic is: If we have full-form query, we use it exclusively. Else, we take pieces base on partitions.
            if (!string.IsNullOrWhiteSpace(efQueryConfig.EventFrameSearch))
            {
                // The full-form search is combined with the partition filters, so a partitioned
                // data ID still narrows a hand-written query in this single SDK call.
                var searchTokenString = piVersioningUtilities.BuildSearchTokenStringFromSearch(parsedDataId.DataIdComponents, 
                    parsedDataId.DescendantConditionName,
                    efQueryConfig.EventFrameSearch,
                    partitionFilters.NameFilter,
                    partitionFilters.ElementFilter,
                    partitionFilters.TemplateFilter);

                log.Debug("Calling FindObjects with tokens: " + searchTokenString);
                return piSystem
                    .FindObjects(db, searchMode, afStartTime, afEndTime, searchTokenString, offset, limit)
                    .Take(limit)
                    .ToList();
            }
            
            // A partition-derived filter overrides the config filter of the same kind; with a Name
            // partition giving "Pump_North*" and a config name filter of "Pump*", "Pump_North*" is
            // used.
            var nameFilter = partitionFilters.NameFilter ?? efQueryConfig.EventFrameNameFilter;
            var elementFilter = partitionFilters.ElementFilter ?? efQueryConfig.ElementNameFilter;
            var templateFilter = partitionFilters.TemplateFilter ?? efQueryConfig.EventFrameTemplateFilter;

            IAFEventFrame rootAfEventFrame;
            if (efQueryConfig.SearchRootId == null)
            {
                rootAfEventFrame = null;
            }
            else
            {
                // Any failure, whether from a malformed GUID or from the lookup, becomes an
                // IOException that keeps the original exception as its cause.
                try
                {
                    rootAfEventFrame =
                        piSystem.FindEventFrame(new Guid(efQueryConfig.SearchRootId));
                }
                catch (Exception exc)
                {
                    throw new IOException(
                        "Failed to convert searchRootId " + efQueryConfig.SearchRootId +
                        " to AFEventFrame due to exception: " + exc.Message, exc);
                }
            }
            
            
            // Convert from string categoryFilter to PISystem's AFCategories
            IAFCategory categoryFilter;
            // The category name is looked up in the database's ElementCategories. A non-empty name
            // that is not found stops the search, and a null or empty name means no category
            // filter.
            if (efQueryConfig.EventFrameCategoryFilter != null &&
                db.ElementCategories.Contains(efQueryConfig.EventFrameCategoryFilter))
            {
                categoryFilter = db.ElementCategories[efQueryConfig.EventFrameCategoryFilter];
            }
            else if(! string.IsNullOrEmpty(efQueryConfig.EventFrameCategoryFilter))
            {
                throw new IOException(
                    "Failed to parse EventFrameCategoryFilter from config file into a valid Category.");
            }
            else
            {
                categoryFilter = null;
            }

            IAFElementTemplate templateFilterAF;
            if (string.IsNullOrWhiteSpace(templateFilter))
            {
                templateFilterAF = null;
            }
            else
            {
                // The template filter has to resolve to exactly one template; zero or several
                // matches stop the search, so a wildcard pattern only works if it is unambiguous.
                var matches = piSystem.FindElementTemplates(db, templateFilter);
                if (matches.Count == 0)
                {
                    throw new IOException(templateFilter + " did not match any EventFrame templates; cannot define EF search.");
                }
                if (matches.Count > 1)
                {
                    throw new IOException(templateFilter + " matched more than one EventFrame template; cannot define EF search.");
                }
                templateFilterAF = matches[0];
            }
            
            if(isLegacyAFSDKVersion()) {
                log.Debug("Calling FindEventFrames for legacy AFSDK version 2.5");
                // Use NameFilter search instead if query was given; query no supported in legacy
                if (parsedDataId.DescendantConditionName != null)
                {
                    // In this branch the descendant condition name is passed as the name filter.
                    // The root frame and all other filters are dropped, and the full hierarchy is
                    // searched.
                    return piSystem.FindEventFrames(db, null, searchMode, afStartTime, afEndTime,
                        parsedDataId.DescendantConditionName, null, null, null, true, offset, limit);
                }
                return piSystem.FindEventFrames(db, rootAfEventFrame, searchMode, afStartTime, afEndTime,
                    nameFilter, elementFilter, categoryFilter, templateFilterAF, efQueryConfig.SearchFullHierarchy ?? false, offset, limit);
            }

            // The category goes in as the configured string, while the template goes in as the
            // resolved template's Name. A pattern that matched one template is therefore sent as
            // that template's exact name.
            var searchTokenString2 = piVersioningUtilities.BuildSearchTokenString(parsedDataId.DataIdComponents, 
                parsedDataId.DescendantConditionName,
                nameFilter, 
                efQueryConfig.EventFrameCategoryFilter, 
                elementFilter, 
                templateFilterAF?.Name,
                efQueryConfig.SearchFullHierarchy ?? false,
                rootAfEventFrame?.GetPath(), 
                hasParentFilteringForSearch());
            
            
            log.Debug("Calling FindEventFrames with tokens: " + searchTokenString2);

            if (isMiddleVintageAFSDKVersion())
            {
                return piSystem.FindEventFrames(db, searchMode, afStartTime, afEndTime, searchTokenString2, offset, limit).Take(limit).ToList();
            }
            
            return piSystem.FindObjects(db, searchMode, afStartTime, afEndTime, searchTokenString2, offset, limit).Take(limit).ToList();
            
        }
        
        /// <summary>
        /// True when the client SDK version is not at least 2.5, which sends SearchForEventFrames
        /// down the explicit-argument path.
        /// </summary>
        private bool isLegacyAFSDKVersion()
        {
            return !piSystemsVersion.IsAtLeast(AFSDKVersion.V_2_5_0);
        }
        /// <summary>
        /// True for versions at least 2.5 but not at least 2.10. For these, the token string goes
        /// to FindEventFrames instead of FindObjects.
        /// </summary>
        private bool isMiddleVintageAFSDKVersion()
        {
            return piSystemsVersion.IsAtLeast(AFSDKVersion.V_2_5_0) && !piSystemsVersion.IsAtLeast(AFSDKVersion.V_2_10_0);            
        }

        public bool SupportsQueryParsing()
        {
            // AF Query Parsing was introduced in 2.10
            return piSystemsVersion.IsAtLeast(MinimumVersionWithQueryParsing);
        }

        /// <summary>
        /// Requires both the PI system's server version and the client SDK version to be at least
        /// 2.8.
        /// </summary>
        private bool hasParentFilteringForSearch()
        {
            // Filtering for PISystem-supplied search is possible from 2.8 on
            return piSystem.ServerVersion.FromVersionString().IsAtLeast(AFSDKVersion.V_2_8_0) && piSystemsVersion.IsAtLeast(AFSDKVersion.V_2_8_0);
        }

        /// <summary>
        /// Defaults to Inclusive when SearchMode is unset. Any parsed value other than Overlapped
        /// or Inclusive is logged and replaced with Overlapped.
        /// </summary>
        public static AFSearchMode ParseSearchMode(EventFrameQueryConfigV1 efQueryConfig)
        {
            var searchMode = AFSearchMode.Inclusive;
            var searchModeConfig = efQueryConfig.SearchMode;
            if (searchModeConfig != null)
            {
                try
                {
                    Enum.TryParse(searchModeConfig, out searchMode);
                    if (searchMode != AFSearchMode.Overlapped && searchMode != AFSearchMode.Inclusive)
                    {
                        log.Warn("Unsupported SearchMode value in configuration: " + searchModeConfig + ".  Setting it to Overlapped.");
                        searchMode = AFSearchMode.Overlapped;
                    }
                }
                catch (Exception)
                {
                    log.Warn("Invalid SearchMode value in configuration: " + searchModeConfig + ".  Setting it to Overlapped.");
                    searchMode = AFSearchMode.Overlapped;
                }
            }

            return searchMode;
        }
    }
}
