using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Telneria.Link.Connector.AF.ConnectorBase;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.AF.Config
{
    /// <summary>
    /// Security Synchronization Config.
    /// </summary>
    public class PISecuritySynchronizationConfigV1
    {
        /// <summary>
        /// If true, access control permissions defined on PI Points will be mapped to permissions on corresponding PI Signals in Telneria.
        /// </summary>
        public bool PointSecurity { get; set; }

        /// <summary>
        /// Mapping for PI security group 'PIWORLD'. Must be either a fully-qualified Telneria user group name or a single role ('Admin', 'User', 'Scientist').
        /// </summary>
        public string PIWorldMapping { get; set; }
    }

    /// <summary>
    /// Security Synchronization Config.
    /// </summary>
    public class AFSecuritySynchronizationConfigV1
    {
        /// <summary>
        /// If true, AF Identities, user accounts and group accounts in the AF Access Control system will be synchronized with equivalent objects defined in Telneria (including user accounts for users without AF accounts).
        /// </summary>
        public bool Identities { get; set; }

        /// <summary>
        /// If true, access control permissions defined on AF Elements will be mapped to permissions on corresponding Assets in Telneria.
        /// </summary>
        public bool ElementsSecurity { get; set; }

        /// <summary>
        /// Datasource "class" of the Telneria datasource that is holding the user accounts and user groups associated with AF identities. Default is "Windows Auth".
        /// </summary>
        public string IdentityMappingsDatasourceClass = "Windows Auth";

        /// <summary>
        /// Datasource instance ID (within specified 'class') of the Telneria datasource that is holding the user accounts and user groups associated with AF identities.
        /// </summary>
        public string IdentityMappingsDatasourceId { get; set; }

        /// <summary>
        /// Mapping for AF security group 'world'. Must be either a fully-qualified Telneria user group name or a single role ('Admin', 'User', 'Scientist').
        /// </summary>
        public string WorldMapping { get; set; }

        /// <summary>
        /// Accounts that match this regex are not imported and are not synced to Telneria.
        /// </summary>
        public string IdentityMappingsStopRegex = @"^(BUILTIN\\.*)$";
    }

    /// <summary>
    /// Config version 1
    /// </summary>
    public class AFServerConfigV1 : BaseAFServerConfigV1
    {
        /// <summary>
        /// Create instances of sub-objects
        /// </summary>
        public AFServerConfigV1()
        {
            // Starts non-null so callers can add databases without a null check.
            this.Databases = new List<AFDatabaseConfigV1>();
        }

        #region Properties
        /// <summary>
        /// Name of the AF Server. Filled by the Connector.
        /// </summary>
        public string AFServerName { get; set; }

        /// <summary>
        /// If true, attributes and elements with the Telneria attribute (AF Attribute or reference attribute, as appropriate) will be ignored during indexing.
        /// </summary>
        public bool IgnoreHiddenAttributes;

        ///<summary>
        /// If true, elements descriptions with the Telneria attribute (AF Attribute or reference attribute, as appropriate) will be ignored during indexing.
        /// </summary>
        public bool IgnoreExcludedAttributes;

        /// <summary>
        /// Configuration of the PI AF databases in this server.
        /// </summary>
        public List<AFDatabaseConfigV1> Databases { get; set; }

        /// <summary>
        /// Security Synchronization Config.
        /// </summary>
        public PISecuritySynchronizationConfigV1 PISecuritySynchronization { get; set; } = new PISecuritySynchronizationConfigV1();

        /// <summary>
        /// AF Security Synchronization Config.
        /// </summary>
        public AFSecuritySynchronizationConfigV1 AFSecuritySynchronization { get; set; } = new AFSecuritySynchronizationConfigV1();

        /// <summary>
        /// If true, signal names will include the parent element(s) name(s) separated by period.
        /// </summary>
        public bool NestChildAttributes;

        /// <summary>
        /// If true, attributes of type Element will be indexed even if multiple assets reference a single connectedSignalName element.
        /// Indexing like this could cause issues structurally as well as cause performance issues with Telneria.
        /// If false, the indexing process will assume that the Telneria element should be represented by the single element that is referenced,
        /// and that other element should be ignored.
        /// </summary>
        public bool SyncElementReferences;

        /// <summary>
        /// If true, and SyncElementReferences is true, AF Elements will be indexed regardless of whether they are a child of another element.
        /// This flag is ignored if SyncElementReferences is false.
        /// </summary>
        public bool SyncOrphanedElements;

        /// <summary>
        /// Additional user-specified properties to send to Telneria as signal properties. Each entry is a 2-tuple:
        /// Name and Value. Value can be a PIPoint attribute if it starts with a '%' and ends with another '%', e.g.,
        /// Name: "Coordinates", Value: "Lat %pointattr:Coordinates.Latitude%, Long %pointattr:Coordinates.Longitude%"
        /// where, e.g., "%pointattr:Coordinates.Latitude%" may resolve to "3.45".
        /// </summary>
        public List<UserSpecifiedProperty> AdditionalProperties { get; set; }

        /// <summary>
        /// If true, then attribute properties, referenced element properties, and category will be registered as "Telneria Data Reference".
        /// </summary>
        public bool? RegisterTelneriaDataReference;

        /// <summary>
        /// This refers to the 'maxChanged' parameter passed to the search function in the 'indexablesService'.
        /// For indexables where we keep track of the last 'maxChanged' changes, if the number of changes since
        /// the last indexing run exceeds 'maxChanged', we lose the information about exactly what changed
        /// in the AF database and must reindex everything to be safe.
        /// </summary>
        public int IncrementalIndexingMaxChangedPerDatabase = 10000;

        /// <summary>
        /// If this setting is true and there are changes in the data source, any new changes added to the QueueProcessor
        /// will initiate a full index instead of the usual incremental index. If false, a defaultFullIndex call
        /// will be used to do a background index.
        /// </summary>
        public bool? ReinitializeOnFullIndex;
        #endregion

        /// <summary>
        /// Validates this config entry and returns the list of error messages found.
        /// </summary>
        public List<string> checkForErrors()
        {
            var errors = new List<string>();

            // Security synchronization depends on the installed AF client, so the version reported
            // by a fresh PISystems object is checked rather than anything in the config.
            bool securitySupported = AFSDKVersionExtensions.FromVersionString(new OSIsoft.AF.PISystems().Version)
                .IsAtLeast(AFSDKVersion.V_2_7_0);

            // The version error is added once if any of the three security flags is set, and never
            // when all are false.
            if (AFSecuritySynchronization.Identities || AFSecuritySynchronization.ElementsSecurity || PISecuritySynchronization.PointSecurity)
            {
                // This only adds an error; the caller skips any config entry that has errors, so
                // that server gets no connection.
                if (!securitySupported)
                {
                    errors.Add("AF Client 2015 or higher required for security synchronization; upgrade client or set AFSecuritySynchronization Identities, AFSecuritySynchronization ElementsSecurity, and PISecuritySynchronization PointSecurity to false");
                }
            }

            // The stop regex is only compiled when identities are synchronized, so an invalid
            // pattern is accepted while Identities is false.
            if (AFSecuritySynchronization.Identities)
            {
                try
                {
                    // Matching against an empty string just forces the pattern to be parsed; the
                    // result is discarded. Regex.Match throws ArgumentException on bad syntax.
                    Regex.Match("", AFSecuritySynchronization.IdentityMappingsStopRegex);
                }
                catch (ArgumentException e)
                {
                    errors.Add("When AFSecuritySynchronization > Identities is enabled IdentityMappingsStopRegex must be a valid Regex. Regex syntax invalid: " + e.Message);
                }
            }

            // An empty list means the entry is valid.
            return errors;
        }
    }
}
