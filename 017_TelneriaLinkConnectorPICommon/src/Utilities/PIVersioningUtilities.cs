/*
 * Gates AF SDK calls by version. The AF SDK version is read once, and each method forwards to
 * CurrentAFSDKUtilities only when that version meets the method's minimum. Below the minimum, most
 * methods throw a shared NotImplementedException naming the detected version. Supports, IsExcluded
 * and IsHidden return false, SourceUOM returns null, and CurrentValue throws
 * MissingMethodException instead. Event frame search results are wrapped as IAFEventFrame, and
 * token-string building picks a legacy or current builder by version range.
 */
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.EventFrame;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.CurrentAFSDK;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Connector.PI.Common.Utilities
{
    /// <remarks>
    /// This class is used by mock/fake classes, so every member must be made virtual.
    /// </remarks>
    public class PIVersioningUtilities
    {
        /// <summary>
        /// One exception instance per utilities object is thrown by every gated method below its
        /// minimum. Its message can name the detected version because static fields are initialized
        /// before instance fields.
        /// </summary>
        private NotImplementedException notImplementedException = new NotImplementedException($"Version {piSystemVersion} of the AF SDK is in use, which does not support this method or property.");
        /// <summary>
        /// Read once per process from a new PISystems object and converted with FromVersionString;
        /// every gate below compares against this value.
        /// </summary>
        private static readonly AFSDKVersion piSystemVersion = new OSIsoft.AF.PISystems().Version.FromVersionString();

        #region Versioned Functionality

        public virtual IAFSecurityIdentities SecurityIdentities(IPISystem piSystem)
        {
            // Requires AF SDK 2.7.0 or later; below that it throws rather than returning an empty
            // collection.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_7_0))
            {
                return CurrentAFSDKUtilities.AFSecurityIdentities(piSystem);
            }

            throw notImplementedException;
        }

        public virtual IAFSecurityMappings SecurityMappings(IPISystem piSystem)
        {
            // Uses the same 2.7.0 minimum and throwing fallback as SecurityIdentities.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_7_0))
            {
                return CurrentAFSDKUtilities.AFSecurityMappings(piSystem);
            }

            throw notImplementedException;
        }

        public virtual bool Supports(IPIServer piServer, string feature)
        {
            // Feature checks need 2.8.0; on older versions every feature is reported as
            // unsupported instead of throwing.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_8_0))
            {
                return CurrentAFSDKUtilities.Supports(piServer, feature);
            }

            return false;
        }

        public virtual IPIDatabaseSecurities DatabaseSecurities(IPIServer piServer)
        {
            // PI server database security, identities and identity mappings share the 2.6.0
            // minimum and throw below it.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.DatabaseSecurities(piServer);
            }

            throw notImplementedException;
        }

        public virtual IPIIdentities Identities(IPIServer piServer)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.Identities(piServer);
            }

            throw notImplementedException;
        }

        public virtual IPIIdentityMappings IdentityMappings(IPIServer piServer)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.IdentityMappings(piServer);
            }

            throw notImplementedException;
        }

        public virtual AFValue CurrentValue(IPIPoint piPoint)
        {
            // Requires 2.7.0, but the fallback throws MissingMethodException, so a caller catching
            // only NotImplementedException will not catch it here.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_7_0))
            {
                return CurrentAFSDKUtilities.CurrentValue(piPoint);
            }

            throw new MissingMethodException();
        }

        public virtual AFErrors<AFValue> ReplaceValues(IPIPoint piPoint, AFTimeRange timeRange, IList<AFValue> values)
        {
            // Both ReplaceValues overloads need 2.8.0; this overload passes no buffer option.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_8_0))
            {
                return CurrentAFSDKUtilities.ReplaceValues(piPoint, timeRange, values);
            }

            throw notImplementedException;
        }

        public virtual AFErrors<AFValue> ReplaceValues(IPIPoint piPoint, AFTimeRange timeRange, IList<AFValue> values, string bufferOption)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_8_0))
            {
                return CurrentAFSDKUtilities.ReplaceValues(piPoint, timeRange, values, bufferOption);
            }

            throw notImplementedException;
        }

        public virtual AFErrors<AFValue> UpdateValues(IPIPoint piPoint, IList<AFValue> values, AFUpdateOption option, string bufferOption)
        {
            // Writing values needs only 2.6.0, an older minimum than ReplaceValues.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.UpdateValues(piPoint, values, option, bufferOption);
            }

            throw notImplementedException;
        }

        public virtual IList<IAFSecurityEntry> GetSecurityEntries(IAFSecurity afSecurity)
        {
            // Enumerating AF security entries needs 2.7.0, while parsing a PI data security string
            // below needs only 2.6.0.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_7_0))
            {
                return CurrentAFSDKUtilities.GetSecurityEntries(afSecurity);
            }

            throw notImplementedException;
        }

        public virtual IList<KeyValuePair<string, AFSecurityRights>> GetSecurityRights(string piDatasecurityString)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.GetSecurityRights(piDatasecurityString);
            }

            throw notImplementedException;
        }

        public virtual IList<string> Analyses(IAFElement afElement)
        {
            // Analyses, HasAnalyses and HasNotifications all require 2.6.0 and throw below it.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.Analyses(afElement);
            }

            throw notImplementedException;
        }

        public virtual bool HasAnalyses(IAFElement afElement)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.HasAnalyses(afElement);
            }

            throw notImplementedException;
        }

        public virtual bool HasNotifications(IAFElement afElement)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.HasNotifications(afElement);
            }

            throw notImplementedException;
        }

        public virtual bool IsAnnotated(IAFElement afElement)
        {
            // Both the annotation check and the annotation retrieval require 2.9.5.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_9_5))
            {
                return CurrentAFSDKUtilities.IsAnnotated(afElement);
            }

            throw notImplementedException;
        }

        public virtual IList<string> GetAnnotations(IAFElement afElement)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_9_5))
            {
                return CurrentAFSDKUtilities.GetAnnotations(afElement);
            }

            throw notImplementedException;
        }

        public virtual bool IsExcluded(IAFAttribute afAttribute)
        {
            // Excluded and hidden flags default to false before 2.7.0, so older SDKs treat every
            // attribute as visible and included.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_7_0))
            {
                return CurrentAFSDKUtilities.IsExcluded(afAttribute);
            }

            return false;
        }

        public virtual bool IsHidden(IAFAttribute afAttribute)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_7_0))
            {
                return CurrentAFSDKUtilities.IsHidden(afAttribute);
            }

            return false;
        }

        public virtual IUOM SourceUOM(IAFAttribute afAttribute)
        {
            // Before 2.6.0, the source unit of measure is reported as null instead of throwing.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_6_0))
            {
                return CurrentAFSDKUtilities.SourceUOM(afAttribute);
            }

            return null;
        }

        /// <summary>
        /// Returns the number of significant digits for an attribute.
        /// </summary>
        /// <param name="afAttribute">The AFAttribute we are indexing.</param>
        public virtual int DisplayDigits(IAFAttribute afAttribute)
        {
            // Requires 2.10.0; older SDKs throw rather than returning a default digit count.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_10_0))
            {
                return CurrentAFSDKUtilities.DisplayDigits(afAttribute);
            }

            throw notImplementedException;
        }

        public virtual IEnumerable<IAFEventFrame> FindObjects(IAFDatabase afDatabase, AFSearchMode afSearchMode, AFTime afStartTime, AFTime afEndTime, string tokenString, int offset, int limit)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_9_0))
            {
                // Requires 2.9.0. Select is deferred, so each result is wrapped as an
                // IAFEventFrame only when the sequence is enumerated.
                return (
                    from x in CurrentAFSDKUtilities.FindObjects(afDatabase, afSearchMode, afStartTime, afEndTime, tokenString, offset, limit)
                    select Wrapper.Real.AFEventFrame.wrap(x)
                );
            }

            throw notImplementedException;
        }

        public virtual IEnumerable<IAFEventFrame> FindEventFrames(IAFDatabase afDatabase, AFSearchMode afSearchMode, AFTime afStartTime, AFTime afEndTime, string tokenString, int offset, int limit)
        {
            // Uses the same wrapping as FindObjects but is available from 2.8.0.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_8_0))
            {
                return (
                    from x in CurrentAFSDKUtilities.FindEventFrames(afDatabase, afSearchMode, afStartTime, afEndTime, tokenString, offset, limit)
                    select Wrapper.Real.AFEventFrame.wrap(x)
                );
            }

            throw notImplementedException;
        }

        public virtual List<string> ValidateEventFrameSearch(string eventFrameQuery, Dictionary<string, string> partitionNamesToScopes)
        {
            // Event frame query validation and search-based token building both need 2.10.5.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_10_5))
            {
                return CurrentAFSDKUtilities.ValidateEventFrameSearch(eventFrameQuery, partitionNamesToScopes);
            }

            throw notImplementedException;
        }

        public virtual string BuildSearchTokenStringFromSearch(List<string> dataIdComponents, string descendantConditionName, string eventFrameSearch, string partitionNameFilter,
            string partitionElementFilter, string partitionTemplateFilter)
        {
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_10_5))
            {
                return CurrentAFSDKUtilities.BuildSearchTokenStringFromSearch(dataIdComponents, descendantConditionName, eventFrameSearch, partitionNameFilter, partitionElementFilter,
                    partitionTemplateFilter);
            }

            throw notImplementedException;
        }

        public virtual string BuildSearchTokenString(List<string> dataIdComponents, string descendantConditionName, string rootConditionEventFrameNameFilter,
            string rootConditionEventFrameCategoryNameFilter,
            string rootConditionReferencedElementNameFilter, string rootConditionTemplateNameFilter, bool rootConditionSearchFullHierarchy, string rootConditionSearchRootPath,
            bool hasParentFilteringForSearch)
        {
            // Version ranges choose the builder. From 2.8.0 up to but not including 2.10.5, the
            // legacy builder receives hasParentFilteringForSearch. From 2.10.5 on, the current
            // builder is used and that flag is not passed. Below 2.8.0 the method throws. Example:
            // 2.9.5 takes the legacy path, and 2.10.5 takes the current one.
            if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_8_0) && !piSystemVersion.IsAtLeast(AFSDKVersion.V_2_10_5))
            {
                return CurrentAFSDKUtilities.BuildSearchTokenStringLegacy(dataIdComponents, descendantConditionName, rootConditionEventFrameNameFilter,
                    rootConditionEventFrameCategoryNameFilter, rootConditionReferencedElementNameFilter, rootConditionTemplateNameFilter, rootConditionSearchFullHierarchy,
                    rootConditionSearchRootPath, hasParentFilteringForSearch);
            }
            else if (piSystemVersion.IsAtLeast(AFSDKVersion.V_2_10_5))
            {
                return CurrentAFSDKUtilities.BuildSearchTokenString(dataIdComponents, descendantConditionName, rootConditionEventFrameNameFilter,
                    rootConditionEventFrameCategoryNameFilter, rootConditionReferencedElementNameFilter, rootConditionTemplateNameFilter, rootConditionSearchFullHierarchy,
                    rootConditionSearchRootPath);
            }

            throw notImplementedException;
        }
        #endregion
    }
}
