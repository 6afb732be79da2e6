/*
 * Static helpers that forward calls from the connector's wrapper interfaces to the AF SDK objects
 * exposed through their Real property, returning SDK results directly or wrapping them in the
 * connector's wrapper classes. Options that arrive as strings are turned into SDK enum values by
 * name with Enum.Parse. The second half checks and builds event frame search strings.
 * ValidateEventFrameSearch reports problems in a user query. BuildSearchTokenStringFromSearch and
 * BuildSearchTokenString assemble root-level filter tokens in two different ways, and both hand
 * them to buildSearchTokenString, which adds sorting and, for descendant items, a Name filter plus
 * a Parent clause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.EventFrame;
using OSIsoft.AF.PI;
using OSIsoft.AF.Search;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Wrapper.Real;

namespace Telneria.Link.Connector.PI.Common.CurrentAFSDK
{
    public class CurrentAFSDKUtilities
    {
        public static IAFSecurityIdentities AFSecurityIdentities(IPISystem piSystem)
        {
            return new Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.AFSecurityIdentities(piSystem.Real.SecurityIdentities);
        }

        public static IAFSecurityMappings AFSecurityMappings(IPISystem piSystem)
        {
            return new Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.AFSecurityMappings(piSystem.Real.SecurityMappings);
        }

        public static IPIIdentities Identities(IPIServer piServer)
        {
            // Jump between the current and old implementation of the wrapper classes
            return new Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.PIIdentities(piServer.Real.Identities);
        }

        public static IPIIdentityMappings IdentityMappings(IPIServer piServer)
        {
            // Jump between the current and old implementation of the wrapper classes
            return new Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.PIIdentityMappings(piServer.Real.IdentityMappings);
        }

        public static bool Supports(IPIServer piServer, string feature)
        {
            // feature must be the exact, case-sensitive name (or numeric value) of a
            // PIServerFeature member; Enum.Parse throws ArgumentException for any other text and
            // ArgumentNullException for null.
            return piServer.Real.Supports((PIServerFeature)Enum.Parse(typeof(PIServerFeature), feature));
        }

        public static AFValue CurrentValue(IPIPoint piPoint)
        {
            return piPoint.Real.CurrentValue();
        }

        public static AFErrors<AFValue> ReplaceValues(IPIPoint piPoint, AFTimeRange timeRange, IList<AFValue> values)
        {
            return piPoint.Real.ReplaceValues(timeRange, values);
        }

        public static AFErrors<AFValue> ReplaceValues(IPIPoint piPoint, AFTimeRange timeRange, IList<AFValue> values,
            string bufferOption)
        {
            // bufferOption follows the same Enum.Parse rule as Supports, here against
            // AFBufferOption names; the overload above passes no buffer argument at all.
            return piPoint.Real.ReplaceValues(timeRange, values, (AFBufferOption)Enum.Parse(typeof(AFBufferOption), bufferOption));
        }

        public static AFErrors<AFValue> UpdateValues(IPIPoint piPoint, IList<AFValue> values, AFUpdateOption option,
            string bufferOption)
        {
            // The update option is already typed, so only the buffer name can fail to parse here.
            return piPoint.Real.UpdateValues(values, option, (AFBufferOption)Enum.Parse(typeof(AFBufferOption), bufferOption));
        }
        public static bool IsExcluded(IAFAttribute afAttribute)
        {
            return afAttribute.Real.IsExcluded;
        }

        public static bool IsHidden(IAFAttribute afAttribute)
        {
            return afAttribute.Real.IsHidden;
        }

        public static IUOM SourceUOM(IAFAttribute afAttribute)
        {
            // This is the only attribute helper here that checks Real for null, returning null
            // instead of throwing. A non-null attribute always gets a UOM wrapper, even when
            // SourceUOM is null, and in that case the wrapper's Abbreviation is null.
            return afAttribute.Real == null ? null : new UOM(afAttribute.Real.SourceUOM);
        }

        public static int DisplayDigits(IAFAttribute afAttribute)
        {
            return afAttribute.Real.DisplayDigits;
        }

        public static IList<string> Analyses(IAFElement afElement)
        {
            // Copies only the analysis names into a new list, in the collection's order.
            return afElement.Real.Analyses.Select(x => x.Name).ToList();
        }

        public static IList<string> GetAnnotations(IAFElement afElement)
        {
            // Each annotation is reduced to its ToString text.
            return afElement.Real.GetAnnotations().Select(x => x.ToString()).ToList();
        }

        public static bool HasAnalyses(IAFElement afElement)
        {
            return afElement.Real.HasAnalyses;
        }

        public static bool IsAnnotated(IAFElement afElement)
        {
            return afElement.Real.IsAnnotated;
        }

        public static IList<IAFSecurityEntry> GetSecurityEntries(IAFSecurity afSecurity)
        {
            // Wraps each SDK entry into a fresh list; no entries gives an empty list.
            IList<IAFSecurityEntry> list = new List<IAFSecurityEntry>();
            foreach (var item in afSecurity.Real.GetSecurityEntries())
            {
                list.Add(Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.AFSecurityEntry.wrap(item));
            }
            return list;
        }
        
        public static bool HasNotifications(IAFElement afElement)
        {
            return afElement.Real.HasNotifications;
        }

        public static IPIDatabaseSecurities DatabaseSecurities(IPIServer piServer)
        {
            // Jump between the current and old implementation of the wrapper classes
            return new Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.PIDatabaseSecurities(piServer.Real.DatabaseSecurities);
        }

        public static IEnumerable<AFEventFrame> FindObjects(IAFDatabase afDatabase, AFSearchMode afSearchMode, AFTime afStartTime, AFTime afEndTime, string tokenString, int offset, int limit)
        {
            // Both search helpers build the same AFEventFrameSearch over the database, with null
            // as its second argument. offset is passed as the start index, true requests fully
            // loaded objects, and limit is the third argument.
            AFSearch<AFEventFrame> eventFrameSearch = new AFEventFrameSearch(afDatabase.Real, null, afSearchMode, afStartTime, afEndTime, tokenString);
            return eventFrameSearch.FindObjects(offset, true, limit);
        }

        public static IEnumerable<AFEventFrame> FindEventFrames(IAFDatabase afDatabase, AFSearchMode afSearchMode, AFTime afStartTime, AFTime afEndTime, string tokenString, int offset, int limit)
        {
            return new AFEventFrameSearch(afDatabase.Real, null, afSearchMode, afStartTime, afEndTime, tokenString).FindEventFrames(offset, true, limit);
        }
        
        public static IPIDatabaseSecurity CreatePIDatabaseSecurity(PIDatabaseSecurity databaseSecurity)
        {
            // Null in, null out, so optional SDK objects can be passed without checking first.
            if (databaseSecurity == null)
                return null;
            return new Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.PIDatabaseSecurity(databaseSecurity);
        }
        
        public static IPIDatabaseSecurities CreatePIDatabaseSecurities(PIDatabaseSecurities databaseSecurities)
        {
            if (databaseSecurities == null)
                return null;
            return new Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real.PIDatabaseSecurities(databaseSecurities);
        }

        /// <summary>
        /// Delegates parsing of a PI database security string into name and AFSecurityRights pairs
        /// to the SDK's static parser.
        /// </summary>
        public static IList<KeyValuePair<string, AFSecurityRights>> GetSecurityRights(string piDatasecurityString)
        {
            return PIDatabaseSecurity.GetSecurityRights(piDatasecurityString);
        }

        /// <summary>
        /// Returns user-facing error messages for the EventFrameSearch query; an empty list means
        /// every check passed. queryPartitionNamesToScopes maps partition names to scopes and may
        /// be null.
        /// </summary>
        public static List<string> ValidateEventFrameSearch(string eventFrameSearch,
            Dictionary<string, string> queryPartitionNamesToScopes)
        {
            var result = new List<string>();
            List<AFSearchTokenBase> fragments;
            try
            {
                // Only a FormatException is caught and turned into a message. The method returns
                // at once because the later checks need the parsed fragments; any other exception
                // propagates.
                fragments = new List<AFSearchTokenBase>(AFSearch.ParseQueryString(eventFrameSearch));
            }
            catch (FormatException e)
            {
                result.Add($"The AF SDK failed to parse the search '{eventFrameSearch}' defined in the " +
                              $"field \"EventFrameSearch\". Please make sure the search works in " +
                              $"PI System Explorer's Event Frame Search. " +
                              $"The error reported was: {e.Message}");
                return result;
            }

            // Every top-level fragment must be a plain filter token. Only the first offending
            // fragment is reported, and checking continues, so the template rule below can add a
            // second message.
            var invalidFragment = fragments.FirstOrDefault(t => !(t is AFSearchFilterToken));
            if (invalidFragment != null)
                result.Add($"The search '{eventFrameSearch}' defined in the field \"EventFrameSearch\" " +
                              $"cannot contain the OR operator in the top level. " +
                              $"Unsupported fragment: {invalidFragment}");
            string templatePartitionName = null;
            const string templateScope = "Template";
            // Takes the first partition whose scope is exactly "Template". A null dictionary or no
            // such partition leaves the name null and skips the template check; with several such
            // partitions, the one enumerated first is named.
            templatePartitionName = queryPartitionNamesToScopes?.Where(e => 
                e.Value == templateScope)?.Select(e => e.Key)?.FirstOrDefault();
            if (templatePartitionName != null)
            {
                // Either template filter type satisfies the rule. Example: partitions {Area:
                // Element, Kind: Template} with the search "Name:Batch*" yield one message naming
                // Kind.
                if (!fragments.Any(t => t.Filter == AFSearchFilter.Template ||
                                        t.Filter == AFSearchFilter.EventFrameTemplateName))
                {
                    result.Add($"Since the partition '{templatePartitionName}' has scope '{templateScope}', " +
                                  $"the search '{eventFrameSearch}' defined in the field \"EventFrameSearch\" " +
                                  $"must contain a 'Template:' or " +
                                  $"'TemplateName:' filter. Either add a 'TemplateName:' " +
                                  $"filter if the '{templateScope}' partition expression uses wildcards (like *) or add a " +
                                  $"'Template:' filter if the partitioning should " +
                                  $"include EventFrames from derived templates");
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds a user query with the partition filters forced in. The query is parsed here
        /// with no catch, so text that ValidateEventFrameSearch would reject raises a
        /// FormatException instead.
        /// </summary>
        public static string BuildSearchTokenStringFromSearch(List<string> dataIdComponents,
            string descendantConditionName,
            string eventFrameSearch,
            string partitionNameFilter, string partitionElementFilter, string partitionTemplateFilter)
        {
            // A blank value changes nothing, and existing filters of that type stay. Otherwise
            // every token of that type is removed, and one new token is appended if something was
            // removed or addIfMissing is true, so a replaced filter moves to the end of the list.
            void setFilter(List<AFSearchTokenBase> filters, AFSearchFilter type, string value, bool addIfMissing)
            {
                if (!string.IsNullOrWhiteSpace(value) && (filters.RemoveAll(t => t.Filter == type) > 0 || addIfMissing))
                    filters.Add(new AFSearchFilterToken(type, value));
            }

            var fragments = new List<AFSearchTokenBase>(AFSearch.ParseQueryString(eventFrameSearch));
            // A non-blank name or element value replaces the user's filter of that type or is
            // added if absent. Example: [Name:X, Template:T] with only a name filter P becomes
            // [Template:T, Name:P].
            setFilter(fragments, AFSearchFilter.Name, partitionNameFilter, true);
            setFilter(fragments, AFSearchFilter.ReferencedElementName, partitionElementFilter, true);
            // Only add the partition template filter if there is not already a template filter in the set
            setFilter(fragments, AFSearchFilter.Template, partitionTemplateFilter, false);
            // Both template calls pass addIfMissing false, so they only replace a template filter
            // of their own type that the query already has. A query with neither gets no template
            // filter; a query with both gets both set to the same value.
            setFilter(fragments, AFSearchFilter.EventFrameTemplateName, partitionTemplateFilter, false);
            return buildSearchTokenString(dataIdComponents, descendantConditionName, fragments);
        }

        /// <summary>
        /// Builds the root tokens from separate settings instead of a query. Name and
        /// SearchFullHierarchy are always included, the latter as "True" or "False". The other four
        /// filters are added only when non-blank, in the order template, referenced element, root
        /// path, category.
        /// </summary>
        public static string BuildSearchTokenString(List<string> dataIdComponents, string descendantConditionName,
            string rootConditionEventFrameNameFilter,
            string rootConditionEventFrameCategoryNameFilter, string rootConditionReferencedElementNameFilter,
            string rootConditionTemplateNameFilter, bool rootConditionSearchFullHierarchy,
            string rootConditionSearchRootPath)
        {
            var rootEfTokens = new List<AFSearchTokenBase>();
            // The root condition has an implicit logical AND between its tokens
            rootEfTokens.Add(new AFSearchFilterToken(AFSearchFilter.Name, rootConditionEventFrameNameFilter));
            rootEfTokens.Add(new AFSearchFilterToken(AFSearchFilter.SearchFullHierarchy,
                rootConditionSearchFullHierarchy.ToString()));

            if (!string.IsNullOrWhiteSpace(rootConditionTemplateNameFilter))
                rootEfTokens.Add(new AFSearchFilterToken(AFSearchFilter.EventFrameTemplateName, rootConditionTemplateNameFilter));
            if (!string.IsNullOrWhiteSpace(rootConditionReferencedElementNameFilter))
                rootEfTokens.Add(new AFSearchFilterToken(AFSearchFilter.ReferencedElementName, rootConditionReferencedElementNameFilter));
            if (!string.IsNullOrWhiteSpace(rootConditionSearchRootPath))
                rootEfTokens.Add(new AFSearchFilterToken(AFSearchFilter.RootPath, rootConditionSearchRootPath));
            if (!string.IsNullOrWhiteSpace(rootConditionEventFrameCategoryNameFilter))
                rootEfTokens.Add(new AFSearchFilterToken(AFSearchFilter.EventFrameCategoryName, rootConditionEventFrameCategoryNameFilter));

            return buildSearchTokenString(dataIdComponents, descendantConditionName, rootEfTokens);
        }

        /// <summary>
        /// Starts every query with an ascending StartTime sort, then shapes it by how many parts
        /// the data item ID has. With two parts, the root tokens become the query itself; otherwise
        /// it looks for frames named descendantConditionName under a Parent clause.
        /// </summary>
        private static string buildSearchTokenString(List<string> dataIdComponents, string descendantConditionName,
            IList<AFSearchTokenBase> rootEfTokens)
        {
            var tokens = new List<AFSearchTokenBase>();
            tokens.Add(new AFSearchFilterToken(AFSearchFilter.SortOrder, AFSortOrder.Ascending.ToString()));
            tokens.Add(new AFSearchFilterToken(AFSearchFilter.SortField, AFSortField.StartTime.ToString()));

            if (dataIdComponents.Count == 2) // EventFrameName is the whole data item ID?
            {
                // Root tokens whose filter type is already present, such as a SortOrder or
                // SortField from a user query, are dropped, so the fixed sort always wins.
                var existingFilters = tokens.Select(t => t.Filter).ToHashSet();
                tokens.AddRange(rootEfTokens.Where(t => !existingFilters.Contains(t.Filter)));
                return AFSearchTokenBase.ToString(tokens);
            }

            tokens.Add(new AFSearchFilterToken(AFSearchFilter.Name, descendantConditionName));
            string parentFilter;
            // With more than three parts, the parent is matched only by the second-to-last part,
            // e.g. [a, b, c, d] gives Parent:{Name:"c"}. Exactly three parts, and also fewer than
            // two, nest the whole root search as the parent.
            if (dataIdComponents.Count > 3) // Parent:{Name: attribute path (from the root, except the EF) }
                parentFilter = "Parent:{Name:\"" + dataIdComponents[dataIdComponents.Count - 2] + "\"}";
            else // Parent:{ root event frame search }
                parentFilter = "Parent:{" + AFSearchTokenBase.ToString(rootEfTokens) + "}";

            // The Parent clause is appended as raw text after the serialized tokens, separated by
            // one space.
            return AFSearchTokenBase.ToString(tokens) + " " + parentFilter;
        }

        #region Deprecated/legacy methods around constructing the event frame search

        /// <summary>
        /// Older builder using AFSearchToken with a null third argument. It appends root tokens
        /// without dropping duplicate filter types. When hasParentFilteringForSearch is false it
        /// leaves off the Parent clause, so descendant queries keep only the sort and the Name
        /// filter.
        /// </summary>
        public static string BuildSearchTokenStringLegacy(List<string> dataIdComponents,
            string descendantConditionName,
            string rootConditionEventFrameNameFilter, string rootConditionEventFrameCategoryNameFilter,
            string rootConditionReferencedElementNameFilter, string rootConditionTemplateNameFilter,
            bool rootConditionSearchFullHierarchy, string rootConditionSearchRootPath,
            bool hasParentFilteringForSearch)
        {
            IList<AFSearchToken> tokens = new List<AFSearchToken>();
            tokens.Add(new AFSearchToken(AFSearchFilter.SortOrder, AFSortOrder.Ascending.ToString(), null));
            tokens.Add(new AFSearchToken(AFSearchFilter.SortField, AFSortField.StartTime.ToString(), null));
            IList<AFSearchToken> rootEfTokens = new List<AFSearchToken>();
            rootEfTokens.Add(new AFSearchToken(AFSearchFilter.Name, rootConditionEventFrameNameFilter, null));
            rootEfTokens.Add(new AFSearchToken(AFSearchFilter.SearchFullHierarchy, rootConditionSearchFullHierarchy.ToString(), null));

            if (!string.IsNullOrWhiteSpace(rootConditionTemplateNameFilter))
                rootEfTokens.Add(new AFSearchToken(AFSearchFilter.EventFrameTemplateName, rootConditionTemplateNameFilter, null)); 
            if (!string.IsNullOrWhiteSpace(rootConditionReferencedElementNameFilter))
                rootEfTokens.Add(new AFSearchToken(AFSearchFilter.ReferencedElementName, rootConditionReferencedElementNameFilter, null));     
            if (!string.IsNullOrWhiteSpace(rootConditionSearchRootPath))
                rootEfTokens.Add(new AFSearchToken(AFSearchFilter.RootPath, rootConditionSearchRootPath, null));         
            if (!string.IsNullOrWhiteSpace(rootConditionEventFrameCategoryNameFilter))
                rootEfTokens.Add(new AFSearchToken(AFSearchFilter.EventFrameCategoryName, rootConditionEventFrameCategoryNameFilter, null));

            string ret;
            if (dataIdComponents.Count == 2) // EventFrameName is the whole data item ID?
            {
                foreach (var eventFrameToken in rootEfTokens)
                    tokens.Add(eventFrameToken);
                ret = AFSearchToken.ToString(tokens);
            }
            else
            {
                tokens.Add(new AFSearchToken(AFSearchFilter.Name, descendantConditionName, null));
                string parentFilter;
                if (dataIdComponents.Count > 3) // Parent:{Name: attribute path (from the root, except the EF) }
                    parentFilter = "Parent:{Name:\"" + dataIdComponents[dataIdComponents.Count - 2] + "\"}";
                else // Parent:{ root event frame search }
                    parentFilter = "Parent:{" + AFSearchToken.ToString(rootEfTokens) + "}";

                ret = hasParentFilteringForSearch
                    ? AFSearchToken.ToString(tokens) + " " + parentFilter
                    : AFSearchToken.ToString(tokens);
            }

            return ret;
        }

        #endregion
    }
}
