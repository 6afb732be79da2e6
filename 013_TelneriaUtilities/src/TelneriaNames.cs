using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Utilities
{
    /// <summary>
    /// This file defines various names- mostly "magic strings", the things you use to communicate with the
    /// Telneria appserver: HTTP header names, URL paths, entity types, relationship types, property names, etc.
    /// </summary>
    /// <remarks>
    /// This file serves as a "single source of truth" for the names of things, replacing strings scattered
    /// around the rest of the code with constants and variables.
    /// For C#, it provides convenient, case-sensitive search; a misspelled name that fails to compile, and
    /// global renaming of values.
    /// </remarks>
    public static class TelneriaNames
    {
        /// <summary>
        /// Every path here begins with "/" and has no trailing slash, so paths can be joined by
        /// plain concatenation, such as Items + Properties giving "/items/properties".
        /// </summary>
        public static class API
        {
            public const string Ace = "/ace";
            public const string AddOns = "/add-ons";
            public const string Agents = "/agents";
            public const string Audit = "/audit";
            public const string Auth = "/auth";
            public const string Assets = "/assets";
            public const string Folders = "/folders";
            public const string Networks = "/networks";
            public const string Items = "/items";
            public const string ItemFinders = "/finders";
            public const string Reports = "/reports";
            public const string Jobs = "/jobs";
            public const string Logs = "/logs";
            public const string Batch = "/batch";
            public const string Trees = "/trees";
            /// <summary>
            /// Already holds two segments, so appending it to Trees would double the "/trees" part.
            /// </summary>
            public const string AssetTrees = "/trees/assets";

            public const string Signals = "/signals";
            public const string Samples = "/samples";
            public const string PlotSamples = "/plot-samples";
            public const string Capsules = "/capsules";
            public const string Conditions = "/conditions";
            public const string ConditionMonitors = "/condition-monitors";
            public const string Metrics = "/metrics";
            public const string Thresholds = "/thresholds";
            public const string Formulas = "/formulas";
            public const string Docs = "/docs";
            public const string Functions = "/functions";
            public const string Packages = "/packages";
            public const string Scalars = "/scalars";
            public const string Properties = "/properties";
            public const string Requests = "/requests";
            public const string Tables = "/tables";
            public const string Workbooks = "/workbooks";
            public const string Worksheets = "/worksheets";
            public const string Worksteps = "/worksteps";
            public const string Export = "/export";
            public const string Annotations = "/annotations";

            public const string Datasources = "/datasources";
            public const string Datafiles = "/datafiles";
            public const string Users = "/users";
            public const string UserGroups = "/usergroups";
            public const string AccessKeys = "/accesskeys";
            /// <summary>
            /// OData and ODataV4 are different endpoints; choose the one that matches the protocol
            /// version the client speaks.
            /// </summary>
            public const string OData = "/odata.svc";
            public const string ODataV4 = "/odata";
            public const string System = "/system";
            public const string Import = "/import";
            public const string Status = "/status";
            public const string Shutdown = "/shutdown";
            public const string Screenshots = "/screenshots";
            public const string Subscriptions = "/subscriptions";
            /// <summary>
            /// Already nested under the System path; prefixing it with System as well would give
            /// "/system/system/monitors".
            /// </summary>
            public const string Monitors = "/system/monitors";
            /// <summary>
            /// Nested under System like Monitors; use it on its own, not after System.
            /// </summary>
            public const string Configuration = "/system/configuration";
            /// <summary>
            /// Nested under System like Monitors; use it on its own, not after System.
            /// </summary>
            public const string Installer = "/system/installer";
            public const string Projects = "/projects";
            public const string Content = "/content";
            public const string ReportTemplates = "/report-templates";
            public const string DateRanges = "/date-ranges";
            public const string AssetSelections = "/asset-selections";
            public const string Plugins = "/plugins";
            public const string Displays = "/displays";
            public const string DisplayTemplates = "/display-templates";
            public const string Usage = "/usage";
            public const string NotificationConfigurations = "/notification-configurations";

            public const string Labels = "/labels";

            public const string Context = "/context";
            /// <summary>
            /// Joined after Context rather than used alone, giving "/context/comments".
            /// </summary>
            public const string ContextComments = "/comments";
            /// <summary>
            /// Same path as Labels; it is kept under its own name so context requests and top-level
            /// label requests can diverge without touching each other's callers.
            /// </summary>
            public const string ContextLabels = "/labels";
            /// <summary>
            /// Joined after Context, giving "/context/opaque".
            /// </summary>
            public const string ContextOpaque = "/opaque";
            public const string TableDefinitions = "/table-definitions";

            // GraphQL proxy URI
            public const string GraphQL = "/graphql";

            /// Values corresponding with the part: [link type] for add-on tools.
            public static class AddOnToolLinkType
            {
                /// an external link that should be opened in a new browser window
                public const string Window = "window";
                /// an external link that should be opened in a new tab
                public const string Tab = "tab";
                /// an embedded URL in an iframe
                public const string None = "none";
            }

            /// Kebab-cased names of cookies used between client and server.
            public static class Cookies
            {
                /// The auth cookie name
                public const string Auth = "sq-auth";

                /// The csrf cookie name
                public const string Csrf = "sq-csrf";
            }

            /// Human-readable exception messages that will be thrown by API or SDK methods.
            public static class ErrorMessages
            {
                /// Thrown when user attempts to set scope on a globally scoped item
                public const string AttemptedToSetScopeOnAGloballyScopedItem = "Attempted to set scope on a globally scoped item";
            }

            /// <summary>
            /// Flag values begin with "@", which keeps them apart from real property or label names
            /// passed in the same place.
            /// </summary>
            public static class Flags
            {
                // For requests which return properties this flag can be provided to retrieve all individual properties.
                public const string AllProperties = "@allProperties";

                // For searching for items or properties, this flag can be provided to exclude items or
                // properties that are globally scoped but NOT scoped for the current user.
                public const string ExcludeGloballyScoped = "@excludeGloballyScoped";

                // This flag is used to include unsearchable labels in /labels endpoint.
                public const string IncludeUnsearchable = "@includeUnsearchable";
            }
            
            /// Names of HTTP headers used between client and server.
            public static class Headers
            {
                /// <summary>
                /// HTTP header names are matched case-insensitively, so the mixed case of the
                /// standard names here and the lower case of the custom "x-sq-" names do not affect
                /// matching.
                /// </summary>
                public const string AcceptRanges = "Accept-Ranges";
                /// When present and true, indicates that the POST request should respond with a Job.
                public const string Async = "x-sq-async";
                /// The response header containing the link to the job.
                public const string AsyncJob = "x-sq-async-job";
                /// Auth header
                public const string Auth = "x-sq-auth";
                /// A faked path the request is to use to represent the identity used to do the request.
                /// This is only really useful for the test cases.
                public const string IdentityPath = "x-sq-identity-path";
                /// Response to a download request providing a byte range.
                ///
                /// Takes a form similar to "Content-Range: bytes 200-1000/67589"
                public const string ContentRange = "Content-Range";
                /// CSRF header; its value is matched with the "sq-csrf" cookie
                public const string Csrf = "x-sq-csrf";
                /// Set to indicate the IP address of the requesting client, when using a proxy.
                public const string ForwardedFor = "x-forwarded-for";
                /// Name of the header containing the interactive session ID, if there is one.
                public const string InteractiveSessionId = "Session-Id";
                /// Set to indicate the worker (thread pool) that processes the request.
                public const string PoolId = "x-sq-pool-id";
                /// <summary>
                /// The standard request header asking for part of a download, such as
                /// "bytes=200-1000"; the server answers with ContentRange.
                /// </summary>
                public const string Range = "Range";
                /// <summary>
                /// Custom headers share the "x-sq-" prefix; keep that prefix on any header added to
                /// this group.
                /// </summary>
                public const string RequestId = "x-sq-request-id";
                public const string RequestOrigin = "x-sq-origin";
                public const string RequestOriginURL = "x-sq-origin-url";
                public const string RequestOriginLabel = "x-sq-origin-label";
                public const string Server = "Server";
                /// A JSON blob of additional information describing the performance characteristics of the request
                public const string ServerMeters = "Server-Meters";
                /// A JSON blob of additional information reporting time spent in various parts of the codebase
                public const string ServerTiming = "Server-Timing";
                public const string Expect = "Expect";
                /// Used by clients to send an export options date range start
                public const string DateRangeStart = "x-sq-daterange-start";
                /// Used by clients to send an export options date range end
                public const string DateRangeEnd = "x-sq-daterange-end";
                /// <summary>
                /// Keys carried inside the ServerMeters header's JSON blob. They contain spaces, so
                /// they have to be used as quoted JSON keys.
                /// </summary>
                public static class Meters
                {
                    public const string DatasourceSamplesRead = "Datasource Samples Read";
                    public const string DatasourceCapsulesRead = "Datasource Capsules Read";
                    public const string CacheSamplesRead = "Cache Samples Read";
                    public const string CacheCapsulesRead = "Cache Capsules Read";
                    public const string CacheInMemorySamplesRead = "Cache In-Memory Samples Read";
                    public const string CacheInMemoryCapsulesRead = "Cache In-Memory Capsules Read";
                    public const string DatabaseItemsRead = "Database Items Read";
                    public const string DatabaseRelationshipsRead = "Database Relationships Read";
                }
                /// <summary>
                /// Keys carried inside the ServerTiming header's JSON blob. Renaming one splits a
                /// single timing into two keys.
                /// </summary>
                public static class Timings
                {
                    public const string Datasource = "Datasource";
                    public const string Cache = "Cache";
                    public const string Processing = "Processing";
                    public const string GC = "GC";
                    public const string RequestQueue = "Request Queue";
                    public const string CalcEngineQueue = "Calc Engine Queue";
                    public const string TelneriaDatabase = "Telneria Database";
                    public const string Total = "Total";
                }
            }
            
            /// <summary>
            /// The value is in reverse-domain form, which keeps it clear of the space-separated
            /// display names used in Properties.
            /// </summary>
            public static class PropertyIds
            {
                public const string RequestInformation = "com.telneria.requestinformation";
            }

            /// Names of query parameters
            public static class QueryParams
            {
                /// <summary>
                /// Query parameter names are sent as they appear here, with case kept.
                /// </summary>
                public const string Admin = "admin";
                public const string ClientInteractiveSessionId = "interactiveId";
                public const string Creator = "creator";
                public const string Name = "name";
                /// <summary>
                /// Lower-case member name left as it stands; the wire value is "requestId".
                /// </summary>
                public const string requestId = "requestId";
            }
        }
        /// <summary>
        /// JSON keys for the agent's list of connectors. Connectors and Connections use the same
        /// "Name" and "Enabled" keys, so one reader can handle both lists.
        /// </summary>
        public static class Agents
        {
            public const string ConnectorsJsonKey = "Connectors";  /// Json key to use when sending/receiving list of connectors details
            public static class Connectors
            {
                /// <summary>
                /// Has to match Connectors.Connections.NameJsonKey, since both lists use the same
                /// key.
                /// </summary>
                public const string NameJsonKey = "Name";           /// Json key to use with name of the connector
                public const string EnabledJsonKey = "Enabled";     /// Json key to use with indication of status of the connector
            }
        }
        /// Display names for properties that are created by capsule types.
        public static class CapsuleProperties
        {
            public const string Start = "Start";
            public const string End = "End";
            public const string Duration = "Duration";
            public const string IsUncertain = "IsUncertain";
            public const string IsBounded = "IsBounded";
            public const string Middle = "Middle";
            public const string Count = "Count";
            public const string Value = "Value";
            public const string Unit = "Unit";
            public const string Distance = "Distance";
            public const string Similarity = "Similarity";
            public const string StandardDeviation = "Standard Deviation";
            public const string SamplePeriod = "Sample Period";

            /// "Reference Capsule" used to refer to capsules being matched against a search pattern
            public const string ReferenceCapsule = "Reference Capsule";
            /// reference back to condition itemId
            public const string ConditionId = "Condition ID";
            /// unique ID assigned to each capsule
            public const string CapsuleId = "Capsule ID";
            /// Sort key of the capsule
            public const string CapsuleIdSafe = "Capsule SortKey";
            /// A JSON declaration of original uncertainty required when uncertainty is overwritten in a formula
            public const string OriginalUncertainty = "Original Uncertainty";
        }
        /// <summary>
        /// Channel names are lower kebab case; subscribers and publishers have to use identical
        /// strings.
        /// </summary>
        public static class Channels
        {
            /// Downward status updates for the Remote Agents
            public const string AgentsStatus = "agents-status";
            /// Upward status updates for Datasources
            public const string DatasourcesStatus = "datasources-status";
            /// Channel used by the server to push notifications to all connected browser clients
            public const string Broadcast = "broadcast";
            /// Channel to prompt clients to take a screenshot of the displayed item
            public const string LiveScreenshot = "live-screenshot";
            /// Channel used for async responses
            public const string AsyncResponse = "async-response";
            /// Channel used to send async progress information about requests made to the server
            public const string RequestsProgress = "requests-progress";
            /// Channel used to send real-time updates about workbooks
            public const string WorkbookChannel = "workbook";
            /// Channel used to send real-time updates about workstep changes
            public const string WorkstepChannel = "workstep";
            /// Channel used to send real-time updates about report status changes
            public const string ReportUpdateChannel = "report-update";
        }
        /// <summary>
        /// Job names within the JobGroup.CleanUp group.
        /// </summary>
        public static class CleanUpJobsGroup
        {
            public const string AnnotationImages = "AnnotationOrphanedImageCleanerJob";
            public const string WorksheetMaintenance = "WorksheetMaintenanceJob";
        }
        public static class Connectors
        {
            /// more general name when there is no associated Remote Agent
            public const string TelneriaDeveloperName = "Telneria";
            /// name of the developer when it doesn't match any pre-defined or known name
            public const string UnknownThirdPartyDeveloperName = "third-party developer";
            /// Json key to use when sending/receiving list of connection details
            public const string ConnectionsJsonKey = "Connections";
            // Json key for DatasourceManaged connection property
            public const string DatasourceManagedJsonKey = "DatasourceManaged";
            public static class Connections
            {
                /// <summary>
                /// The datasource id goes under the plain key "Id", not "DatasourceId", so readers
                /// have to look up "Id".
                /// </summary>
                public const string NameJsonKey = "Name";           /// Json key to use with name of the connection
                /// Json key to use with id of the Datasource for the connection
                public const string DatasourceIdJsonKey = "Id";     
                public const string EnabledJsonKey = "Enabled";    /// Json key to use with indication of status of the connection
                /// parent key for list of indexing configuration details
                public const string IndexingJsonKey = "Indexing";
                /// json key for indexing frequency
                public const string FrequencyJsonKey = "Frequency";
                /// json key for time of next indexing
                public const string NextIndexingAtJsonKey = "Next";
                /// json key for whether to index on startup and configuration change
                public const string OnStartupAndConfigChangeJsonKey = "OnStartupAndConfigChange";
                /// <summary>
                /// These keys follow the member names, unlike Indexing's short "Next".
                /// </summary>
                public const string TransformsJsonKey = "Transforms";
                public const string MaxConcurrentRequestsJsonKey = "MaxConcurrentRequests";
                public const string MaxResultsPerRequestJsonKey = "MaxResultsPerRequest";

                /// <summary>
                /// Upper-case status strings exchanged as-is; comparisons are case-sensitive unless
                /// the caller says otherwise.
                /// </summary>
                public static class Status
                {
                    public const string Connecting = "CONNECTING";
                    public const string Connected = "CONNECTED";
                    public const string Disconnected = "DISCONNECTED";
                    public const string Disabled = "DISABLED";
                }

                //Synchronization modes
                public static class SyncMode
                {
                    /// <summary>
                    /// Stored under the Properties.SyncMode item property.
                    /// </summary>
                    public const string None = "NONE";                  //No synchronization happens
                    public const string Incremental = "INCREMENTAL";    //Only changes are synchronized
                    public const string Full = "FULL";                  //Everything is synchronized
                }

                //Synchronization results
                public static class SyncResult
                {
                    /// <summary>
                    /// Stored under the Properties.SyncResult item property.
                    /// </summary>
                    public const string InProgress = "IN_PROGRESS";       //synchronization currently running
                    public const string Success = "SUCCESS";              //synchronization ended without any issue
                    public const string Failed = "FAILED";                //synchronization failed with an exception and thus was not completed                
                    public const string Interrupted = "INTERRUPTED";      //synchronization got interrupted and thus was not completed
                }

                /// Synchronization progress states
                public static class SyncStatus
                {
                    /// <summary>
                    /// SyncStatus values carry a "SYNC_" prefix, while SyncResult values do not.
                    /// For example, "SUCCESS" is a SyncResult and "SYNC_SUCCESS" is a SyncStatus,
                    /// so the two sets never match each other by accident.
                    /// </summary>
                    public const string Unknown = "SYNC_UNKNOWN";
                    public const string Initializing = "SYNC_INITIALIZING";
                    public const string InProgress = "SYNC_IN_PROGRESS";
                    public const string ArchivingDeletedItems = "SYNC_ARCHIVING_DELETED_ITEMS";
                    public const string Complete = "SYNC_COMPLETE";
                    public const string Success = "SYNC_SUCCESS";
                    public const string Failed = "SYNC_FAILED";
                }
            }
        }
        public static class Database
        {
            public static class Schemas
            {
                public const string MaterializedTables = "materialized_tables";
            }
        }
        /// <summary>
        /// Edge names are lower-case phrases with spaces and are stored as written, so renaming a
        /// value orphans existing edges of that kind.
        /// </summary>
        public static class Edges
        {
            public const string Owns = "owns";
            public const string Created = "created";
            public const string Installed = "installed";
            public const string Contains = "contains";
            public const string FolderContains = "folder contains";
            public const string MemberOf = "member of";
            public const string InterestedIn = "interested in";
            public const string ReportsOn = "reports on";
            public const string RepliesTo = "replies to";
            public const string RecentlyAccessed = "recently accessed";
            
            /// <summary>
            /// "has worksheet" and "has workstep" are separate edges; the Properties.Order value is
            /// carried on the HasWorkstep edge.
            /// </summary>
            public const string HasWorksheet = "has worksheet";
            public const string HasWorkstep = "has workstep";
            /// <summary>
            /// Marks one workstep among those linked by HasWorkstep.
            /// </summary>
            public const string CurrentWorkstep = "current workstep";
            public const string HasParameter = "has parameter";
            public const string UsesFunction = "uses function";
            public const string AssociatedTo = "associated to";
            /// <summary>
            /// Marked obsolete with the error flag set, so any code that still references this edge
            /// name fails to compile instead of only warning; the value is kept so the name stays
            /// reserved.
            /// </summary>
            [System.Obsolete("Deprecated. See TelneriaNames.java for more info", true)]
            public const string AccessFor = "access for";
            /// <summary>
            /// Obsolete with the error flag set, like AccessFor: a reference is a compile error,
            /// not a warning.
            /// </summary>
            [System.Obsolete("Deprecated. See TelneriaNames.java for more info", true)]
            public const string HasAce = "has access control entry";
            public const string HasPinned = "has pinned";
            public const string Measuring = "measuring";
            public const string HasAggregationSignal = "has aggregation signal";
            public const string HasAggregationCondition = "has aggregation condition";
            public const string HasAggregationFormulaFunction = "has aggregation formula function";

            public const string BoundedBy = "bounded by";
            
            public const string HasThreshold = "has threshold";
            public const string HasConditionThreshold = "has condition threshold";

            public const string HomeFolder = "home folder";
            public const string PackageContainsUDF = "package contains user defined function";
            public const string PackageContainsDoc = "package contains formula doc";
            public const string DocumentedBy = "documented by";
            public const string AgentContainsConnector = "agent contains connector";
            public const string ConnectionCreatedByConnector = "connection created by connector";

            public const string Renders = "renders";
            public const string RunsNotebook = "runs notebook";

            public const string SourceWorksheet = "source worksheet";
            public const string SourceWorkstep = "source workstep";

            public const string HasAsset = "has asset";
            /// <summary>
            /// Singular and plural forms are different edge names and do not match each other.
            /// </summary>
            public const string HasAssetSelection = "has asset selection";
            public const string HasAssetSelections = "has asset selections";
            public const string HasCondition = "has condition";

            public const string Monitors = "monitors";

            public const string HasItemFinder = "has item finder";

            public const string HasContent = "has content";
            /// <summary>
            /// Singular and plural forms are different edge names, as with HasAssetSelection(s).
            /// </summary>
            public const string HasDateRange = "has date range";
            public const string HasDateRanges = "has date ranges";
            public const string HasScheduledNotebook = "has scheduled notebook";
            public const string HasTemplate = "has template";
            public const string SubscribedTo = "subscribed to";
        }

        public static class Injection
        {
            /// <summary>
            /// Keys for injected singletons. SystemState has the same text as Types.SystemState.
            /// </summary>
            public const string EveryoneUserGroup = "EveryoneUserGroup";
            public const string SystemState = "SystemState";
            public const string SystemUser = "SystemUser";
        }

        /// <summary>
        /// Group names for scheduled jobs; CleanUp holds the job names listed in CleanUpJobsGroup.
        /// </summary>
        public static class JobGroup 
        {
            public const string Screenshot = "ScreenshotCapture";
            public const string DateRange = "DateRangeJobs";
            public const string Report = "ReportJobs";
            public const string Notebook = "NotebookJobs";
            public const string CleanUp = "CleanUpJobs";
            public const string ReportTemplate = "ReportTemplateJobs";
        }

        /// <summary>
        /// Each local datasource has three strings: class, id and name. Where all three are equal,
        /// as with Datafile, they still serve separate roles, so change them one at a time only
        /// where the matching stored items change too.
        /// </summary>
        public static class LocalDatasources
        {
            public static class Authentication
            {
                public const string DatasourceClass = "Auth";
                /// <summary>
                /// Id and name are both "Telneria", while the class is "Auth".
                /// </summary>
                public const string DatasourceId = "Telneria";
                public const string DatasourceName = "Telneria";
            }

            public static class Datafile
            {
                public const string DatasourceClass = "Imported CSV Files";
                public const string DatasourceId = "Imported CSV Files";
                public const string DatasourceName = "Imported CSV Files";
            }

            public static class FileSignalStorage
            {
                public const string DatasourceClass = "Telneria - Signal Datasource";
                /// <summary>
                /// Class, id and name all differ here, so matching on the wrong one of the three
                /// will find nothing.
                /// </summary>
                public const string DatasourceId = "Signal Datasource";
                public const string DatasourceName = "Telneria Signal Datasource";
            }

            public static class Monitors
            {
                public const string DatasourceClass = "Monitors";
                /// <summary>
                /// The id is lower case while the class is capitalised; the two are not
                /// interchangeable in case-sensitive lookups.
                /// </summary>
                public const string DatasourceId = "monitors";
                public const string DatasourceName = "Telneria Monitors";
            }

            public static class PostgresDatums
            {
                public const string DatasourceClass = "Postgres Datums";
                /// <summary>
                /// The id is "default", which by itself does not identify this datasource; look it
                /// up together with DatasourceClass.
                /// </summary>
                public const string DatasourceId = "default";
                public const string DatasourceName = "Telneria Conditions Database";
            }

            public static class TelneriaCalculationItemStorage
            {
                // An item storage for calculated signals/conditions/scalars
                public const string DatasourceClass = "Telneria Calculations";
                public const string DatasourceId = "Telneria Calculations";
                public const string DatasourceName = "Telneria Calculations";
            }

            public static class TelneriaMetadataItemStorage
            {
                public const string DatasourceClass = "Telneria Metadata";
                public const string DatasourceId = "Telneria Metadata";
                public const string DatasourceName = "Telneria Metadata";
            }
        }

        public static class Logging
        {
            /// <summary>
            /// A file name prefix; callers add a suffix to it.
            /// </summary>
            public const string MigrationsCompleteFile = "migrations_complete_";

            /// <summary>
            /// File names carry no extension; the "appserver-" prefix groups them with DefaultFile.
            /// </summary>
            public static class Appserver
            {
                // an MDC property naming an appserver log file
                public const string MDCFilenameKey = "logfilename";

                // well-known appserver log files
                public const string DefaultFile = "appserver";
                /// <summary>
                /// Named files split out from DefaultFile by routing on the MDCFilenameKey
                /// property.
                /// </summary>
                public const string StartupFile = "appserver-startup";
                public const string UpgradeFile = "appserver-upgrade";
                public const string AsyncUpgradeFile = "appserver-async-upgrade";
                public const string LicensingFile = "appserver-licensing";
                public const string Requests = "appserver-requests";
                public const string RequestMonitors = "appserver-requestmonitors";
                public const string Units = "appserver-units";
                public const string Users = "appserver-users";

                public static class IntervalAnalysis
                {
                    /// <summary>
                    /// Nested one level deeper in the name as well:
                    /// "appserver-intervalanalysis-...".
                    /// </summary>
                    public const string FetchCritic = "appserver-intervalanalysis-fetchcritic";
                }
            }

            /// <summary>
            /// Uses a different MDC key from Appserver, so agent and appserver log routing do not
            /// collide.
            /// </summary>
            public static class RemoteAgents
            {
                // an MDC property naming an remote agent log file
                public const string MDCFilenameKey = "agentlogfilename";
            }
        }

        public static class MaterializedTables
        {
            /// <summary>
            /// Column names contain spaces and have to be quoted when used as SQL identifiers.
            /// </summary>
            public const string DatumIdColumn = "datum id";
            public const string ItemIdColumn = "item id";
            /// <summary>
            /// Prefix put before a name to form a context table name, such as "context_" + "abc"
            /// giving "context_abc".
            /// </summary>
            public const string ContextTablePrefix = "context_";

            /// <summary>
            /// Rule names are camelCase, unlike the spaced property names.
            /// </summary>
            public static class Rules
            {
                public const string Ancestor = "ancestor";
                public const string ConcatColumns = "concatColumns";
                public const string EventProperty = "eventProperty";
                public const string ItemProperty = "itemProperty";
                public const string Path = "path";
            }
        }

        public static class OData
        {
            /// <summary>
            /// Suffix added to an export name to form its OData entity set, such as "X" +
            /// "_DataSet" giving "X_DataSet".
            /// </summary>
            public const string ExportEntitySetSuffix = "_DataSet";
        }

        /// Names of properties found within Items (typically)
        public static class Properties
        {
            /// <summary>
            /// Property names are display strings with spaces and mixed case, and stored items are
            /// keyed by them, so changing a value hides the property on existing items.
            /// </summary>
            public const string Guid = "GUID";

            /// Official name of an item
            public const string Name = "Name";
            /// Official ID of an item
            public const string Id = "ID";

            /// Plain-text description of the item
            public const string Description = "Description";

            public const string Unsearchable = "Unsearchable";

            /// Indicates archived status.
            public const string Archived = "Archived";

            /// Maintained by originating archiver, allows archiver to tell when an item is no longer there
            public const string ArchivalId = "Archival ID";
            /// Timestamp indicating when item was archived.
            public const string ArchivedAt = "Archived At";
            /// Reason for archiving, displayed in UI
            public const string ArchivedReason = "Archived Reason";

            /// Unique value associated with an item.  Automatically managed; under normal circumstances you
            /// won't want to change its value.
            public const string SyncToken = "Sync Token";

            public const string NumberFormat = "Number Format";
            public const string SourceNumberFormat = "Source Number Format";

            public const string StringFormat = "String Format";
            public const string SourceStringFormat = "Source String Format";

            /// Where in the source database the item is stored.
            public const string StorageLocation = "Storage Location";

            public const string ExecutorId = "Executor ID";

            /// User ID of the creator of the given item.
            public const string CreatorId = "Creator ID";
            public const string CreatorFirstName = "Creator First Name";
            public const string CreatorLastName = "Creator Last Name";

            /// Incrementing integer for indicating when historical data has been cached
            public const string HistoricalDataVersion = "Historical Data Version";

            /// True if CDC should only be run manually via API.
            public const string ManualCdc = "Manual CDC";

            public const string ScopedTo = "Scoped To";
            /// <summary>
            /// Lower case and without spaces, unlike most property names here; use it exactly as
            /// written.
            /// </summary>
            public const string Asset = "asset";
            /// <summary>
            /// Lower case and a single word, like Asset.
            /// </summary>
            public const string FullPath = "fullpath";

            public const string ImportItemType = "Import Item Type";

            /// Name of datafile
            public const string Filename = "Filename";
            /// Row containing names of signals
            public const string NameRow = "Name Row";
            public const string NamePrefix = "Name Prefix";
            public const string NameSuffix = "Name Suffix";
            public const string ConditionName = "Condition Name";
            /// First row containing data
            public const string FirstDataRow = "First Data Row";
            /// Row containing descriptions
            public const string DescriptionRow = "Description Row";
            /// Row containing interpolation method
            public const string InterpolationMethodRow = "Interpolation Method Row";
            /// Row containing maximum interpolation
            public const string MaximumInterpolationRow = "Maximum Interpolation Row";
            /// Row containing value unit of measurement
            public const string ValueUomRow = "Value Unit of Measure Row";
            /// Separator character, typically comma, space or tab
            public const string FieldDelimiter = "Field Delimiter";
            public const string DayFirstDefault = "Day First Default";
            public const string KeyColumnName = "Key Column Name";
            /// Specify column index (0-based)
            public const string KeyColumnIndex = "Key Column Index";
            public const string EndColumnName = "End Column Name";
            public const string EndColumnIndex = "End Column Index";
            public const string KeyFormat = "Key Format";
            /// Time zone to go with Key
            public const string TimeZone = "Time Zone";
            /// Column names containing values
            public const string ValueColumnNames = "Value Column Names";
            /// Column indices containing values
            public const string ValueColumnIndices = "Value Column Indices";
            /// Append columns to existing file, as needed
            public const string Append = "Append";
            /// Determines how the Parser responds to data validation issues
            public const string ValidationMode = "Validation Mode";
            /// True if ambiguous daylight saving dates should be resolved automatically, false if they should fail validation.
            public const string LenientDaylightSavings = "Lenient Daylight Savings";

            /// Class name of Datasource
            public const string DatasourceClass = "Datasource Class";
            /// Name of Datasource
            public const string DatasourceName = "Datasource Name";
            /// Natural (Datasource unique) id from Datasource
            public const string DatasourceId = "Datasource ID";
            /// Datasource host unique id from Datasource
            public const string DatasourceHostId = "Datasource Host ID";

            /// natural (Datasource unique) datum identifier from Datasource
            public const string DataId = "Data ID";

            /// natural (Datasource unique) datum identifier from Datasource, but for the "previous" datum
            public const string PreviousDataId = "Previous Data ID";

            public const string StoredInTelneria = "Stored In Telneria";

            public const string ConnectionRequestTimeout = "Connection Request Timeout";
            /// Maximum number of requests that can be made to a host at any one time
            public const string MaxRequests = "Max Requests";
            public const string WindowsAuthMode = "Windows Auth Mode";
            public const string LdapAuthMode = "LDAP Auth Mode";
            /// True if the datasource supports username/password style authentication
            public const string UsernamePasswordCompatible = "Username/Password Compatible";
            /// True if the username that should be used for authentication is human-readable
            public const string UsernameHumanReadable = "Username Human Readable";
            /// True if the datasource is expected to be returning duplicate signal names or asset names
            public const string ExpectDuplicatesDuringIndexing = "Expect Duplicates During Indexing";

            public const string ReferencedDatasourceId = "Referenced Datasource ID";
            public const string ReferencedDatasourceClass = "Referenced Datasource Class";

            public const string AdditionalGroupsToSync = "Additional Groups To Sync";

            public const string SignalLocation = "Signal Location";

            public const string ConditionLocation = "Condition Location";

            public const string CurrentIndexAt = "Current Index At";
            /// Last time we indexed
            public const string PreviousIndexAt = "Previous Index At";
            /// Last result of synchronization on this datasource
            public const string SyncResult = "Sync Result";
            /// true if indexing schedule is supported
            public const string IndexingScheduleSupported = "Indexing Schedule Supported";
            /// True if asset tree needs updating
            public const string AssetTreeSearchIndexNeedsUpdating = "Asset Tree Search Index Needs Updating";
            /// Last synchronization mode used
            public const string SyncMode = "Sync Mode";
            /// Number of archived items at last indexing
            public const string ItemsArchivedCount = "Items Archived Count";
            /// The duration of the last indexing, even if it failed.
            public const string IndexingDuration = "Indexing Duration";
            /// Last broadcast of indexing progress
            public const string IndexingProgressTimestamp = "Indexing Progress Timestamp";
            /// <summary>
            /// Each Progress value is paired with the matching Count value, and the pair of them
            /// makes up the fraction done.
            /// </summary>
            public const string AssetProgress = "Asset Progress";
            /// Total assets that we intend to sync
            public const string AssetCount = "Asset Count";
            /// The previous value of 'AssetCount'
            public const string PreviousAssetCount = "Previous Asset Count";
            public const string SignalProgress = "Signal Progress";
            /// Total signals that we intend to sync
            public const string SignalCount = "Signal Count";
            /// The previous value of 'SignalCount'
            public const string PreviousSignalCount = "Previous Signal Count";
            public const string ConditionProgress = "Condition Progress";
            /// Total conditions that we intend to sync
            public const string ConditionCount = "Condition Count";
            /// The previous value of 'ConditionCount'
            public const string PreviousConditionCount = "Previous Condition Count";
            public const string ScalarProgress = "Scalar Progress";
            /// Total scalars that we intend to sync
            public const string ScalarCount = "Scalar Count";
            /// The previous value of 'ScalarCount'
            public const string PreviousScalarCount = "Previous Scalar Count";
            public const string RelationshipProgress = "Relationship Progress";
            /// Total relationships that we intend to sync
            public const string RelationshipCount = "Relationship Count";
            /// The previous value of 'RelationshipCount'
            public const string PreviousRelationshipCount = "Previous Relationship Count";
            /// <summary>
            /// The progress key says "UserGroup" while the count keys say "UserGroups"; keep each
            /// value exactly as written.
            /// </summary>
            public const string UserGroupProgress = "UserGroup Progress";
            /// Total user groups that we intend to sync
            public const string UserGroupCount = "UserGroups Count";
            /// The previous value of 'UserGroupCount'
            public const string PreviousUserGroupCount = "Previous UserGroups Count";
            public const string InterpolationMethod = "Interpolation Method";
            public const string SourceMaximumInterpolation = "Source Maximum Interpolation";
            /// Source Maximum Interpolation value to be used instead of the default value from the data source.
            public const string OverrideMaximumInterpolation = "Override Maximum Interpolation";
            /// Generic interpolation value that will be gathered either from the 
            /// source interpolation attribute or the override
            public const string MaximumInterpolation = "Maximum Interpolation";
            /// The unit of measure of the key of the series
            public const string KeyUom = "Key Unit Of Measure";
            /// The unit of measure of the value of the series
            public const string ValueUom = "Value Unit Of Measure";
            /// The key unit of measure as reported by the datasource
            public const string SourceKeyUom = "Source Key Unit Of Measure";
            /// The value unit of measure as reported by the datasource
            public const string SourceValueUom = "Source Value Unit Of Measure";
            public const string UnitsMigrated = "Units Migrated";
            public const string MaximumDuration = "Maximum Duration";
            public const string CacheEnabled = "Cache Enabled";

            public const string UncertaintyOverride = "Uncertainty Override";
            /// JSON encoded metadata properties
            public const string MetadataProperties = "Metadata Properties";

            public const string LastKeyWritten = "Last Key Written";

            public const string RequestIntervalClamp = "Request Interval Clamp";

            public const string CacheId = "Cache ID";

            public const string DebounceDuration = "Debounce Duration";

            public const string TombstonedProperties = "Tombstoned Properties";

            public const string ReplaceCapsuleProperties = "Replace Capsule Properties";

            /// Unit of measurement associated with calculated signal's samples
            public const string Uom = "Unit Of Measure";

            /// Used on CalculatedItem to contain the user-provided formula string
            public const string Formula = "Formula";

            public const string SwapSourceId = "Swap Source ID";

            public const string SwapKey = "Swap Key";
            
            public const string CacheFlushVersion = "Cache Flush Version";
            
            /// <summary>
            /// No space in the value, unlike Properties.CacheId's "Cache ID".
            /// </summary>
            public const string CacheValue = "CacheValue";
            
            /// <summary>
            /// Has the same text as CapsuleProperties.Value; the two classes name properties on
            /// different kinds of object.
            /// </summary>
            public const string Value = "Value";

            /// <summary>
            /// These values are single PascalCase words with no spaces, unlike the display names
            /// around them.
            /// </summary>
            public const string FormulaParameters = "FormulaParameters";
            public const string ExpectedProvidedType = "ExpectedProvidedType";

            /// If specified, the version of this formula package or function.
            public const string VersionString = "Version String";
            /// The name of the creator of the formula package or functions
            public const string CreatorName = "Creator Name";
            /// Contact information of the formula package creator.
            public const string CreatorContactInfo = "Creator Contact Info";
            /// The title of the documentation page of the formula package.
            public const string Title = "Title";
            /// Example of using the functions of the formula package
            public const string Examples = "Examples";
            /// List of search terms that should be associated with the formula package.
            public const string SearchKeywords = "Search Keywords";
            public const string ExperimentalPackageName = "Experimental";
            public const string TelneriaPackageName = "Telneria";
            public const string IndexDocName = "index";
            public const string AggregationFunction = "AggregationFunction";
            /// <summary>
            /// "Duration" is also CapsuleProperties.Duration; the same text is used on different
            /// objects.
            /// </summary>
            public const string Duration = "Duration";
            public const string MeasuredItemMaximumDuration = "MeasuredItemMaximumDuration";
            /// <summary>
            /// The stored value says "Reconfiguration" while the member name says "Configuration";
            /// search for the value when tracing stored data.
            /// </summary>
            public const string MetricConfigurationMigration = "MetricReconfigurationMigration";
            public const string Period = "Period";
            public const string BoundingConditionMaximumDuration = "BoundingConditionMaximumDuration";
            public const string NeutralColor = "NeutralColor";
            public const string IsGenerated = "Is Generated";
            public const string TreeType = "Tree Type";
            public const string ManuallyAdded = "Manually Added";

            public const string CreatedBy = "Created By";

            /// Used by materialized tables asset rule
            public const string AssetPath = "assetPath";
            public const string ColumnType = "columnType";
            public const string OriginalMapping = "originalMapping";
            public const string ParameterToColumn = "parameterToColumn";

            public const string SwapSourceAssetId = "Swap Source Asset ID";

            /// Whether export data or not
            public const string ExportData = "Export Data";

            public const string IsCapsuleView = "Is Capsule View";

            public const string IsExportCapsuleTable = "Is Export Capsule Table";
            public const string IsChainView = "Is Chain View";

            public const string IsAutoupdateTimeRange = "Is Autoupdate Time Range";

            public const string GridSize = "Grid Size";

            public const string UserEmail = "User Email";
            public const string Username = "Username";
            public const string FirstName = "First Name";
            public const string LastName = "Last Name";

            /// The stored hash of the login password of a user.
            public const string PasswordHash = "Password Hash";

            /// The method that was used to produce the stored password hash of the user.
            public const string PasswordHashMethod = "Password Hash Method";

            /// Timestamp recorded whenever the user's password is set.
            public const string PasswordSetDate = "Password Set Date";
            public const string LastLoginAt = "Last Login At";
            public const string SessionDuration = "Session Duration";
            public const string AccessKeyValidityDuration = "Access Key Validity Duration";
            /// <summary>
            /// Same text as the Connections "Enabled" JSON key, but this one is an item property.
            /// </summary>
            public const string Enabled = "Enabled";
            public const string Admin = "Admin";
            public const string Workbench = "Workbench";
            /// <summary>
            /// camelCase value, unlike its neighbours.
            /// </summary>
            public const string UserLanguage = "userLanguage";
            public const string RemoteGroupEditable = "Remote Group Editable";
            public const string RemovePermissions = "Remove Permissions";
            public const string Data = "Data";

            public const string CreatedAt = "Created At";
            public const string UpdatedAt = "Updated At";

            /// Used on a worksheet HasWorkstep edge to indicate the order of its appearance
            public const string Order = "Order";

            public const string RemovedWorksheetWorkstepRelationships = "Removed Worksheet Workstep Relationships";

            public const string Document = "Document";

            public const string PlainTextDocument = "Plain Text Document";

            /// This property indicates if a workbook item is discoverable by search results to all users.
            public const string Discoverable = "Discoverable";

            public const string PublishedAt = "Published At";

            /// timestamp of the last time this item was viewed by a user
            public const string LastViewedAt = "Last Viewed At";

            public const string SourceSecurityString = "Source Security String";

            public const string SecurityString = "Security String";

            public const string PermissionsFromDatasource = "Permissions From Datasource";

            public const string PermissionInheritanceDisabled = "Permission Inheritance Disabled";

            public const string AssetGroupMember = "Asset Group Member";

            /// Persisted on SystemState, this value tells us if we have created the first user on this instance
            public const string FirstAdminCreated = "First Admin Created";

            public const string UIConfig = "UIConfig";
            public const string DirtyCache = "Dirty Cache";
            public const string Unmodifiable = "Unmodifiable";

            public const string Height = "Height";
            public const string Width = "Width";
            public const string Scale = "Scale";
            /// <summary>
            /// "Timezone" is one word, while TimeZone above uses "Time Zone"; they are two
            /// different properties.
            /// </summary>
            public const string Timezone = "Timezone";
            public const string Selector = "Selector";

            /// The last duration it took to screenshot
            public const string LastScreenshotDuration = "Last Screenshot Duration";

            /// The average duration it took to screenshot
            public const string AverageScreenshotDuration = "Average Screenshot Duration";

            public const string ScreenshotWarning = "Screenshot Warning";
            public const string SummaryType = "Summary Type";
            public const string SummaryValue = "Summary Value";
            public const string CurrentFilename = "Current Filename";

            public const string LastResultHash = "Last Result Hash";
            public const string AssetPathDepth = "Asset Path Depth";
            /// The timestamp of the last time we ran the item finder query
            public const string LastRunAt = "Last Run At";
            /// The status message from the last time we ran the item finder query
            public const string LastRunState = "Last Run State";
            public const string QueryRangeLookAhead = "Query Range Look Ahead";
            public const string FinderConfigurations = "Finder Configurations";
            /// The warning message that occurred from the last time we ran the item finder query
            public const string LastRunWarnings = "Last Run Warnings";
            public const string ResourceSize = "Resource Size";
            public const string ProjectType = "Project Type";
            public const string CronSchedule = "Cron Schedule";
            public const string Background = "Background";
            public const string ConditionFormulaNow = "Condition Formula Now";
            public const string NotebookPath = "Notebook Path";
            public const string PreviousRunTime = "Previous Run Time";
            public const string CronSchedulesToIndices = "Cron Schedules To Indices";
            /// <summary>
            /// Same text as the Label key in the Swagger names, but this is a property.
            /// </summary>
            public const string Label = "Label";
            public const string TotalRunTime = "Total Run Time";
            public const string AverageRunTime = "Average Run Time";
            /// <summary>
            /// The value reads "Is Fixed Width"; look up stored data by the value, not by the
            /// member name.
            /// </summary>
            public const string IsFixedWith = "Is Fixed Width";
            public const string IsCkEnabled = "Is CK Enabled";

            public const string FroalaBackup = "Froala Backup";

            public const string OriginalHasWorkstepGuid = "Original HasWorkstep GUID";
            public const string InDevelopment = "In Development";
            public const string IconClass = "Icon Class";
            /// For external application links this will be the URL used
            public const string TargetUrl = "Target URL";
            /// For external application links this will be the property containing
            /// instructions on how to launch the link (eg: window, tab, iframe)
            public const string LinkType = "Link Type";
            /// For links that open in a window this will be the window details, as JSON text.
            public const string WindowDetails = "Window Details";
            public const string ReuseWindow = "Reuse Window";
            // define a property name for the sort key
            // this property defines the sort order of the tools
            public const string SortKey = "Sort Key";
            public const string AddOnIdentifier = "Add-on Identifier";

            public const string AddOnComponents = "Add-on Components";

            public const string HtmlTemplate = "HTML Template";
            public const string PlainTextTemplate = "Plain Text Template";
            public const string Category = "Category";
            public const string Identifier = "Identifier";
            public const string Location = "Location";
            public const string EntryPoint = "Entry Point";
            public const string Icon = "Icon";
            public const string LastUpdateTime = "Last Update Time";
            public const string Host = "Host";
            public const string Options = "Options";
            public const string Version = "Version";

            public const string Json = "Json";

            /// A Boolean property indicating there's a datasource-affecting change pending in a Connection
            public const string PropagationPending = "Propagation Pending";

            public const string DatasourceManaged = "Datasource Managed";

            /// <summary>
            /// A single word with no space, unlike IndexingConnection next to it.
            /// </summary>
            public const string ConnectionId = "ConnectionId";
            public const string IndexingConnection = "Indexing Connection";
            /// Pull connection configuration details.
            public const string PullConnection = "Pull Connection";
            /// config for connection's maximum concurrent requests
            public const string MaxConcurrentRequests = "Max Concurrent Requests";
            /// config for connection's maximum results per requests
            public const string MaxResultsPerRequests = "Max Results Per Requests";
            public const string Transforms = "Transforms";
            public const string Type = "Type";
            /// The configured indexing frequency
            public const string IndexingFrequency = "Indexing Frequency";
            /// When next indexing should be done based on the configured frequency
            public const string NextScheduledIndexAt = "Next Scheduled Index At";
            /// When datasource / connection / agent disabled
            public const string DisabledAt = "Disabled At";
            /// Principal ID that initiated connection / datasource / agent disable
            public const string DisabledBy = "Disabled By";
            /// Index on Startup and Configuration Change
            public const string IndexingOnStartupAndConfigChange = "Indexing On Startup And Config Change";

            public const string ColumnDefinitions = "Column Definitions";
        }

        /// Remote Datasource Classes
        public static class RemoteDatasourceClasses
        {
            public const string LDAP = "LDAP";
            public const string OAuth2 = "OAuth 2.0";
            public const string WindowsAuth = "Windows Auth";
            public const string ADX = "ADX";
            public const string BigQuery = "BigQuery";
            public const string ChaosMonkey = "Chaos Monkey";
            public const string Cognite = "Cognite";
            public const string CygNet = "CygNet";
            /// <summary>
            /// The member name and the value differ; the value is what is matched.
            /// </summary>
            public const string ExampleData = "Time Series CSV Files";
            public const string AddOnCalcPython = "Add-on Calculation Python";
            public const string AddOnCalcExcel = "Add-on Calculation Excel VBA";
            public const string FileFolders = "FileFolders";
            public const string GEProficy = "GE Proficy";
            public const string IBAHD = "IbaHD";
            public const string Ignition = "Ignition Gateway";
            public const string InfluxDB = "InfluxDB";
            public const string InfluxDB2 = "InfluxDB 2";
            public const string IP21 = "AspenTech IP21";
            public const string MetNet = "MetNet";
            public const string NOAAWeather = "NOAA Weather Service";
            public const string Omnia = "Equinor Omnia Plant";
            public const string OPCHDA = "OPC-HDA";
            public const string OPCUA = "OPC-UA";
            public const string OSIsoftAF = "OSIsoft AF";
            public const string OSIsoftAFEventFrames = "OSIsoft AF Event Frames";
            public const string OSIsoftPI = "OSIsoft PI";
            public const string SQL = "SQL";
            public const string StressTest = "Stress Test";
            public const string TimeStream = "TimeStream";
            public const string TreeFile = "Tree File";
            public const string WITSML = "WITSML";
            public const string Wonderware = "Wonderware";
            public const string XHQ = "XHQ";
        }

        /// Names of the generated API classes
        public static class SwaggerApiNames
        {
            public const string Agents = "Agents";
            public const string AddOns = "AddOns";
            public const string Audit = "Audit";
            public const string Auth = "Auth";
            public const string Assets = "Assets";
            public const string Folders = "Folders";
            public const string Networks = "Networks";
            public const string Items = "Items";
            public const string Reports = "Reports";
            public const string Jobs = "Jobs";
            public const string Logs = "Logs";

            public const string Trees = "Trees";
            /// <summary>
            /// Has no matching API path; "/samples" and "/plot-samples" go through this class.
            /// </summary>
            public const string SampleSeries = "SampleSeries";
            public const string Signals = "Signals";
            public const string Capsules = "Capsules";
            public const string Conditions = "Conditions";
            public const string Metrics = "Metrics";
            public const string Formulas = "Formulas";
            public const string Functions = "Functions";
            public const string Requests = "Requests";
            public const string Tables = "Tables";
            public const string Workbooks = "Workbooks";
            public const string Worksheets = "Worksheets";
            public const string Export = "Export";
            public const string Annotations = "Annotations";

            public const string Datasources = "Datasources";
            public const string Datafiles = "Datafiles";
            public const string Users = "Users";
            public const string UserGroups = "UserGroups";
            public const string AccessKeys = "AccessKeys";
            public const string Usage = "Usage";
            public const string Scalars = "Scalars";
            public const string Subscriptions = "Subscriptions";
            public const string System = "System";
            public const string Import = "Import";
            public const string Monitors = "Monitors";
            public const string Projects = "Projects";
            public const string Content = "Content";
            public const string ReportTemplates = "ReportTemplates";
            public const string ConditionMonitors = "ConditionMonitors";
            public const string Plugins = "Plugins";
            public const string Displays = "Displays";
            public const string DisplayTemplates = "DisplayTemplates";
            public const string NotificationConfigurations = "NotificationConfigurations";

            /// <summary>
            /// Singular, although the API path is "/labels".
            /// </summary>
            public const string Label = "Label";

            public const string Context = "Context";

            public const string TableDefinitions = "TableDefinitions";

            public const string GraphQL = "GraphQL";
        }

        /// Attribute names used in topic documents
        public static class TopicDocumentAttributes
        {
            public const string DataTelneriaContent = "data-telneria-content";
            public const string DataTelneriaContentPending = "data-telneria-content-pending"; 

            public const string DataTelneriaDateRangeId = "data-date-range-id";
            public const string DataTelneriaDateRangeFormat = "data-date-range-format";
            public const string DataTelneriaDateRangeContent = "data-date-range-content";
            public const string DataTelneriaContentPercentWidth = "data-telneria-content-percent-width";
            public const string DataTelneriaContentNoMargin = "data-telneria-content-no-margin";
            public const string DataTelneriaContentBorder = "data-telneria-content-border";
            public const string DataTelneriaContentHeight = "data-telneria-content-height";
            public const string DataTelneriaContentWidth = "data-telneria-content-width";
            public const string DataTelneriaContentPropertyOverrides = "data-telneria-content-property-overrides";

            public const string DataTelneriaAssetSelectionId = "data-asset-selection-id";
            public const string DataTelneriaAssetSelectionDepthLevel = "data-asset-selection-depth-level";

            public const string DataTelneriaIframeContentUrl = "data-iframe-content-url";
            public const string DataTelneriaIframeContentHeight = "data-iframe-content-height";
            public const string DataTelneriaIframeContentWidth = "data-iframe-content-width";
        }

        public static class TreeType
        {
            public const string TelneriaWorkbench = "Telneria Workbench";
        }

        /// String constants that define entity types
        public static class  Types
        {
            public const string Asset = "Asset";
            public const string AssetSelection = "AssetSelection";
            public const string AccessControlEntry = "AccessControlEntry";
            public const string StoredSignal = "StoredSignal";
            public const string Datasource = "Datasource";
            public const string Datafile = "Datafile";
            public const string CalculatedSignal = "CalculatedSignal";
            public const string Signal = "Signal";
            public const string TreeDefinition = "TreeDefinition";
            public const string Identity = "Identity";
            public const string User = "User";
            public const string UserGroup = "UserGroup";
            public const string AccessKey = "AccessKey";
            public const string SystemState = "SystemState";
            public const string Export = "Export";
            public const string ProjectLink = "ProjectLink";
            public const string AddOnTool = "AddOnTool";
            public const string BaseAnnotation = "BaseAnnotation";
            /// This is an individual report
            public const string Report = "Report";
            public const string ReportTemplate = "ReportTemplate";
            public const string Journal = "Journal";
            public const string Reply = "Reply";
            public const string ItemFinder = "ItemFinder";
            public const string Condition = "Condition";
            public const string ConditionMonitor = "ConditionMonitor";
            public const string Capsule = "Capsule";
            public const string StoredCondition = "StoredCondition";
            public const string CalculatedCondition = "CalculatedCondition";
            /// <summary>
            /// The type string is "ScalarItem", not "Scalar", so code that builds type names from
            /// the member name will not match what the server sends for this type.
            /// </summary>
            public const string Scalar = "ScalarItem";
            public const string LiteralScalar = "LiteralScalar";
            public const string CalculatedScalar = "CalculatedScalar";
            public const string FormulaFunction = "FormulaFunction";
            public const string AggregatingFormulaFunction = "AggregatingFormulaFunction";
            public const string Chart = "Chart";
            public const string UserDefinedFormulaFunction = "UserDefinedFormulaFunction";
            /// formula package itemtype
            public const string FormulaPackage = "FormulaPackage";
            /// doc type
            public const string FormulaDoc = "FormulaDoc";
            public const string FormulaPackageDoc = "FormulaPackageDoc";
            public const string ThresholdMetric = "ThresholdMetric";

            /// Display
            public const string Display = "Display";
            /// display template
            public const string DisplayTemplate = "DisplayTemplate";
            /// Folder
            public const string Folder = "Folder";
            /// Project
            public const string Project = "Project";
            /// Content
            public const string Content = "Content";
            public const string ImageContent = "ImageContent";
            public const string ReactJsonContent = "ReactJsonContent";
            /// DateRange
            public const string DateRange = "DateRange";
            /// ScheduledNotebook
            public const string ScheduledNotebook = "ScheduledNotebook";
            /// Add-on
            public const string AddOn = "AddOn";
            /// Plugin
            public const string Plugin = "Plugin";
            /// Connection
            public const string Connection = "Connection";
            /// Connector
            public const string Connector = "Connector";
            /// Agent
            public const string Agent = "Agent";

            public const string Workbook = "Workbook";
            /// <summary>
            /// "Analysis" and "Topic" are separate type strings from Workbook, though grouped with
            /// it here.
            /// </summary>
            public const string Analysis = "Analysis";

            public const string Topic = "Topic";

            public const string Worksheet = "Worksheet";
            public const string Workstep = "Workstep";
            public const string Item = "Item";
            public const string ItemWithOwner = "ItemWithOwner";
            public const string TypeDefinition = "TypeDefinition";
            public const string TableDefinition = "TableDefinition";
        }

        /// <summary>
        /// Fixed values so that test results do not vary between runs.
        /// </summary>
        public static class UnitTest
        {
            // For unit tests
            public const string Timestamp1 = "1990-03-07T09:58:20.888888Z";
            public const string Timestamp2 = "1990-04-08T10:59:21.999999Z";
            public const string NonExistentGuid = "1CB64296-FC3E-4221-9A7F-947A0AB99807";
        }
    }
}
