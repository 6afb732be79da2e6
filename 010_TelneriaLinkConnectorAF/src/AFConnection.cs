/*
 * Synchronizes the asset hierarchy of an AF server into a remote indexing service and answers
 * sample requests for its attributes. Index drives each sync: it decodes the per-database sync
 * times stored in a datasource property, optionally gathers identity and PI datasource mappings,
 * and decides per database between a full walk, an incremental walk over AF change records, or no
 * work. SyncDatabase then walks the chosen elements twice, first putting assets, signals and
 * scalars and then relationships and element-reference copies, before flushing and letting Index
 * store the new sync times. Data IDs pack element and attribute GUIDs, with a scalar suffix and a
 * reference prefix, and the decode methods reverse this for sample requests and error logs. The
 * fields indexedPiServers and datasourceForPIServer are reset by Index and read by the
 * per-attribute callbacks, so they hold meaningful values only during an Index run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.AF.ConnectorBase;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.Connector.PI.Common;
using Telneria.Link.Connector.PI.Common.AFConnectorBase;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.Connector.PI.Common.Wrapper;
using ClassFactory = Telneria.Link.Connector.PI.Common.Wrapper.ClassFactory;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;
using ScalarPropertyV1 = Telneria.Sdk.Model.ScalarPropertyV1;

namespace Telneria.Link.Connector.AF
{
    /// <summary>
    /// Implements the pull-style datasource connection on top of BaseAFConnection, which supplies
    /// PiSystem, ConnectionService, Log, ServerDisconnect and the datasource identity members used
    /// throughout.
    /// </summary>
    public class AFConnection : BaseAFConnection, ISignalPullDatasourceConnection
    {
        #region Initialization

        /// <summary>
        /// Marks the data IDs of element-reference copies; IsElementReferenceDataId requires this
        /// text plus at least two GUIDs. A copy of element E under extra parent P gets the asset ID
        /// "REF:P_E".
        /// </summary>
        public static string ElementReferencePrefix = "REF:";
        /// <summary>
        /// Joins the GUIDs of a reference path. GUID strings use hyphens and never underscores, so
        /// the last separator in a reference ID always sits just before the final element GUID,
        /// which is what GetOriginalDataIdFromPrefixed and GetDataIdPrefixFromParentOfAttribute
        /// rely on.
        /// </summary>
        public static char ElementReferenceSeparator = '_';

        /// <summary>
        /// Used only to persist configuration through SaveConfig.
        /// </summary>
        private AFConnector connector;
        private readonly AFServerConfigV1 serverConfig;
        /// <summary>
        /// Starts false and is set true only at the end of a completed Index call; a later full
        /// sync with ReinitializeOnFullIndex consumes it once to cancel and request a disconnect.
        /// </summary>
        private bool readyForReinitialization;

        /// <summary>
        /// Unique IDs of the PI servers behind every PI point attribute sent in the current Index
        /// run, filled by the piPointTracker callback and compared with datasourceForPIServer at
        /// the end of Index.
        /// </summary>
        private HashSet<string> indexedPiServers;
        /// <summary>
        /// Maps a PI server ID to the ID of the datasource that indexes it; null unless point
        /// security is enabled, and rebuilt at the start of every Index call.
        /// </summary>
        private Dictionary<string, string> datasourceForPIServer;

        // If the "data version" of the datasource properties lacks the sync schema version
        // (2) as its second element, the sync schema has changed.
        public const int SyncSchemaVersion = 2;

        private bool IncludePointSecurity
        {
            get
            {
                return serverConfig.PISecuritySynchronization.PointSecurity;
            }
        }

        private string PIWorldMapping
        {
            get
            {
                return serverConfig.PISecuritySynchronization.PIWorldMapping;
            }
        }

        private bool IncludeAFIdentitiesInIndex
        {
            get
            {
                return serverConfig.AFSecuritySynchronization.Identities;
            }
        }

        internal bool AFElementsSecurity
        {
            get
            {
                return serverConfig.AFSecuritySynchronization.ElementsSecurity;
            }
        }

        private string IdentityMappingDatasourceId
        {
            get
            {
                return serverConfig.AFSecuritySynchronization.IdentityMappingsDatasourceId;
            }
        }

        private string IdentityMappingDatasourceClass
        {
            get
            {
                return serverConfig.AFSecuritySynchronization.IdentityMappingsDatasourceClass;
            }
        }

        internal string AFWorldMapping
        {
            get
            {
                return serverConfig.AFSecuritySynchronization.WorldMapping;
            }
        }

        private string AFIdentityMappingsStopRegex
        {
            get
            {
                return serverConfig.AFSecuritySynchronization.IdentityMappingsStopRegex;
            }
        }

        public List<UserSpecifiedProperty> UserSpecifiedProperties { get; private set; }

        public IndexingDatasourceConnectionConfig Configuration => serverConfig;

        /// <summary>
        /// Page size for FindInstantiatedElements when an incremental sync expands a changed
        /// template into its element instances; settable internally so the paging can be exercised
        /// with small pages.
        /// </summary>
        internal int ElementTemplateInstancesPageSize { get; set; } = 1000;

        protected override BaseAFServerConfigV1 AFServerConfig => serverConfig;

        public int? MaxConcurrentRequests =>
            serverConfig.MaxConcurrentRequests;

        public int? MaxResultsPerRequest =>
            serverConfig.MaxResultsPerRequest;

        /// <summary>
        /// Cap passed to FindChangedItems; when a database's change count reaches it, Index skips
        /// incremental work for that database instead of processing a partial list.
        /// </summary>
        private int IncrementalIndexingMaxChangedPerDatabase =>
            serverConfig.IncrementalIndexingMaxChangedPerDatabase;

        /// <summary>
        /// The AF SDK version is read once per process when the type is first used; the flags below
        /// gate element properties and attribute checks that the version must support.
        /// </summary>
        private static readonly AFSDKVersion afsdkVersion = new PISystems().Version.FromVersionString();
        private static readonly bool supportsAnalyses = afsdkVersion.IsAtLeast(AFSDKVersion.V_2_9_0);
        private static readonly bool supportsNotifications = afsdkVersion.IsAtLeast(AFSDKVersion.V_2_9_0);
        private static readonly bool supportsHiddenAndExcludedAttributes = afsdkVersion.IsAtLeast(AFSDKVersion.V_2_8_0);
        private static readonly bool supportsAnnotations = afsdkVersion.IsAtLeast(AFSDKVersion.V_2_9_0);

        #endregion Initialization

        public AFConnection(AFConnector connector, IPISystem piSystem, AFServerConfigV1 serverConfig) : base(piSystem, "OSIsoft AF")
        {
            this.connector = connector;
            this.serverConfig = serverConfig;
        }

        /// <summary>
        /// Reconciles the configured database list with the databases the server reports. Databases
        /// with an empty ID are ignored, unknown ones are appended with only the server's default
        /// database enabled, and a name mismatch is only logged while the configured name is kept.
        /// The config is saved only when something was appended.
        /// </summary>
        protected override void UpdateConfig()
        {
            var configModified = false;
            var databases = PiSystem.Databases;
            for (var i = 0; i < databases.Count; i++)
            {
                var afDatabase = databases.ElementAt(i);
                if (afDatabase.ID == Guid.Empty )
                {
                    continue;
                }
                var database = serverConfig.Databases.Find(x => x.ID == afDatabase.ID);
                if (database == null)
                {
                    // Example: the server has A (its default) and B, and neither is configured;
                    // both are appended, A with Enabled true and B with Enabled false, so B is
                    // indexed only after it is enabled in the config.
                    database = new AFDatabaseConfigV1 {Name = afDatabase.Name, ID = afDatabase.ID, Enabled = PiSystem.Databases.DefaultDatabase.ID == afDatabase.ID};
                    if (database.Enabled)
                    {
                        Log.InfoFormat("Automatically enabling default AF database {0}", afDatabase.Name);
                    }
                    serverConfig.Databases.Add(database);
                    configModified = true;
                } 
                else if (database.Name != afDatabase.Name)
                {
                    const string message = "AF database {0} name {1} does not match configured name {2}";
                    Log.WarnFormat(message, afDatabase.ID, afDatabase.Name, database.Name);
                }
            }
            Log.InfoFormat("IncrementalIndexingFrequency configured to be {0}", serverConfig.IncrementalIndexingFrequency);
            // Restarted on every reconciliation, so the incremental indexing clock measures from
            // the latest config update.
            IncrementalIndexStopwatch.Restart();

            if (configModified)
            {
                SaveConfig();
            }
        }

        /// <summary>
        /// Must run before Index or GetSamples, because both go through the ConnectionService
        /// stored here. A disabled server config leaves the connection stored but never enabled.
        /// </summary>
        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            ConnectionService = connectionService;
            if (serverConfig.Enabled)
            {
                // A null setting leaves the data reference registration untouched; true installs
                // and false uninstalls. A failure is only logged, so the connection is still
                // enabled afterwards.
                if (serverConfig.RegisterTelneriaDataReference.HasValue)
                {
                    try
                    {
                        ManageTelneriaDataReference(serverConfig.RegisterTelneriaDataReference.Value);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Exception encountered registering/unregistering Telneria Data Reference", ex);
                    }
                }

                ConnectionService.Enable();
            }
        }

        /// <summary>
        /// Runs the command-line tool's "afdr install" or "afdr uninstall" command through cmd.exe,
        /// streams its output into the log, and ends the whole process tree if it runs longer than
        /// 60 seconds. Failures are logged and never thrown from here.
        /// </summary>
        private void ManageTelneriaDataReference(bool register)
        {
            // sq.bat for SDK checkout
            var cliEntrypoint = Path.Combine(new[] { Path.GetFullPath(Path.Combine(new[] { Assembly.GetExecutingAssembly().Location, "..", "..", "..", "..", "..", ".." })), "sq.bat" });
            // The entrypoint is looked up six directory levels above the executing assembly.
            // "sq.bat" is checked first, then "telneria.bat"; if neither exists the method logs
            // and returns without running anything.
            if (!File.Exists(cliEntrypoint))
            {
                // telneria.bat for packaged installations
                cliEntrypoint = Path.Combine(new[] { Path.GetFullPath(Path.Combine(new[] { Assembly.GetExecutingAssembly().Location, "..", "..", "..", "..", "..", ".." })), "telneria.bat" });
                if (!File.Exists(cliEntrypoint))
                {
                    Log.WarnFormat("Telneria CLI entrypoint \"{0}\" not found, can't manage Telneria Data Reference", cliEntrypoint);
                    return;
                }
            }

            // Every value is wrapped in double quotes on the command line, so a value holding a
            // quote would end its argument early; the method logs and returns without starting a
            // process instead.
            if (new[] { PiSystem.Name, serverConfig.Username, serverConfig.Password }.Any(v => v != null && v.Contains("\"")))
            {
                Log.Warn("PI System name, user or password contains a double quote, can't manage Telneria Data Reference");
                return;
            }

            var command = register ? "install" : "uninstall";
            // The PI system name is always passed; user and password flags are added only when
            // they are configured.
            var parameterList = new List<string>()
            {
                $"--pi-system \"{PiSystem.Name}\""
            };
            if (serverConfig.Username != null)
            {
                parameterList.Add($"--user \"{serverConfig.Username}\"");
            }
            if (serverConfig.Password != null)
            {
                parameterList.Add($"--password \"{serverConfig.Password}\"");
            }
            // Example: register is true, the system name is Srv and no credentials are set, giving
            // "<entrypoint>" afdr install --pi-system "Srv".
            var commandString = $"\"{cliEntrypoint}\" afdr {command} {string.Join(" ", parameterList)}";
            // Every log message below uses this copy, in which the password argument is replaced
            // by asterisks.
            var loggedCommandString = serverConfig.Password != null
                ? commandString.Replace($"--password \"{serverConfig.Password}\"", "--password \"****\"")
                : commandString;
            // The full command is quoted once more for cmd /c so the quoted entrypoint path and
            // its arguments reach cmd.exe as one string. Output redirection requires
            // UseShellExecute to be false.
            var psi = new ProcessStartInfo("cmd.exe", $"/c \"{commandString}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };

            var process = Process.Start(psi);

            // By now we should be getting data from the standard outputs, so set up threads to read them and log them
            var standardOutputThread = new Thread(() =>
            {
                try
                {
                    while (!process.StandardOutput.EndOfStream)
                        Log.Debug(process.StandardOutput.ReadLine());
                }
                catch (Exception)
                {
                    // Just swallow any exception, this is the standard output and we don't really care
                }
            });
            standardOutputThread.Name = "RegPlugIn Output";
            var errorThread = new Thread(() =>
            {
                try
                {
                    while (!process.StandardError.EndOfStream)
                        Log.Warn(process.StandardError.ReadLine());
                }
                catch (Exception)
                {
                    // Just swallow any exception, this is the standard error and we don't really care
                }
            });
            errorThread.Name = "RegPlugIn Error";

            // And now we wait for that process to exit. If it doesn't in 60 seconds, we log a warning and end it.
            try
            {
                standardOutputThread.Start();
                errorThread.Start();

                // 60000 ms is the 60-second limit. On timeout the tree is killed and the method
                // returns without reading ExitCode.
                if (!process.WaitForExit(60000))
                {
                    Log.WarnFormat("Timed out registering/unregistering Telneria Data Reference via command line:\n" + loggedCommandString);
                    EndProcessTree(process.Id);
                    return;
                }
            }
            finally
            {
                // Runs on both the normal and the timeout path; each reader gets up to one second
                // to reach the end of its stream before it is interrupted.
                if (!standardOutputThread.Join(1000))
                {
                    standardOutputThread.Interrupt();
                }

                if (!errorThread.Join(1000))
                {
                    errorThread.Interrupt();
                }
            }

            // A non-zero exit code is only logged; the caller sees no exception.
            if (process.ExitCode != 0)
            {
                Log.WarnFormat($"Error code {process.ExitCode} returned by command line:\n{loggedCommandString}");
            }
        }

        /// <summary>
        /// Ends the process and its descendants with taskkill /f /t. cmd.exe starts the batch file,
        /// which may start further processes, and killing cmd.exe alone would leave those running.
        /// Blocks until taskkill exits.
        /// </summary>
        private static void EndProcessTree(int pid)
        {
            // This end process call must take into account the child processes.
            var taskkillStartInfo = new ProcessStartInfo()
            {
                FileName = "taskkill",
                Arguments = $"/pid {pid} /f /t",
                CreateNoWindow = true,
                UseShellExecute = false
            };
            var killProcess = Process.Start(taskkillStartInfo);
            killProcess.WaitForExit();
        }

        /// <summary>
        /// Delegates to the owning connector; UpdateConfig calls it only after appending new
        /// databases.
        /// </summary>
        public void SaveConfig()
        {
            connector.SaveConfig();
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// Reverses the data ID encoding and looks both objects up on the server. A missing element
        /// or attribute throws. An ID without an attribute part, such as a bare element or database
        /// GUID, returns a null attribute. Example: "E/A-Scalar" yields element E and attribute A.
        /// </summary>
        internal void GetElementAndAttributeFromDataID(string dataID, out IAFElement afElement,
            out IAFAttribute afAttribute)
        {
            DecodeElementAndAttributeIDsFromDataID(dataID, out var afContainingElementID, out var afAttributeID);
            afElement = PiSystem.FindElement(afContainingElementID);
            if (afElement == null)
            {
                throw new Exception($"AFElement for DataId '{dataID}' not found on AF Server");
            }

            if (afAttributeID != Guid.Empty)
            {
                afAttribute = PiSystem.FindAttribute(afElement, afAttributeID);
                if (afAttribute == null)
                {
                    throw new Exception($"AFAttribute for DataId '{dataID}' not found on AF Server");
                }
            }
            else
            {
                afAttribute = null;
            }
        }

        /// <summary>
        /// Resolves the attribute, computes its last certain time, hands that time back to the
        /// caller when requested, then runs the series request inside DisconnectOnCertainExceptions
        /// so selected exceptions go through ServerDisconnect.
        /// </summary>
        public IEnumerable<Sample> GetSamples(GetSamplesParameters samplesParameters)
        {
            GetElementAndAttributeFromDataID(samplesParameters.DataId, out _, out var afAttribute);

            // The last timestamp is used for the default of the 'latest sample'. The server needs to pass the query
            // the last certain timestamp for the signal.
            var lastCertainSignalKey = GetLastCertainSignalKey(samplesParameters.DataId);
            if (samplesParameters.IsLastCertainKeyRequested)
                samplesParameters.SetLastCertainKey(lastCertainSignalKey);

            IEnumerable<Sample> samples = null;
            PIUtilities.DisconnectOnCertainExceptions(() =>
            {
                samples = PISeriesRequestUtilities.HandleSeriesRequest(samplesParameters, afAttribute, lastCertainSignalKey, arcMaxCollectHelper);
            }, ServerDisconnect);

            return samples;
        }

        /// <summary>
        /// Produces "guid|time;guid|time" in GUID order, because a SortedDictionary enumerates by
        /// key, so the same set of times always gives the same string. An empty dictionary yields
        /// an empty string.
        /// </summary>
        internal static string EncodeSyncTimes(SortedDictionary<Guid, DateTime> databaseSyncTimes)
        {
            var strings = new List<string>();
            foreach (var kvp in databaseSyncTimes)
            {
                strings.Add($"{kvp.Key}|{PIUtilities.EncodeDateTimeUTC(kvp.Value)}");
            }
            return string.Join(";", strings.ToArray());
        }

        /// <summary>
        /// Appends "!" and the schema version. Example: one database gives
        /// "&lt;guid&gt;|&lt;time&gt;!2", and an empty dictionary gives "!2".
        /// </summary>
        internal static string EncodeDatasourceVersionCheck(SortedDictionary<Guid, DateTime> databaseSyncTimes)
        {
            var syncTimesEncodedString = EncodeSyncTimes(databaseSyncTimes);
            return $"{syncTimesEncodedString}!{SyncSchemaVersion}";
        }

        /// <summary>
        /// Reverses EncodeDatasourceVersionCheck. A null or blank input yields no times and version
        /// 0, which Index treats as a schema change. Segments that do not split into exactly two
        /// parts on '|' are skipped, which covers the empty segment left by an empty time list. The
        /// version is read only when there is exactly one '!'; otherwise it stays 0. A malformed
        /// GUID, time or version number makes the Parse calls throw.
        /// </summary>
        internal static void DecodeDatasourceVersionCheck(string encodedString,
            out SortedDictionary<Guid, DateTime> previousSyncStartTimes, out int previousSyncSchemaVersion)
        {
            previousSyncStartTimes = new SortedDictionary<Guid, DateTime>();
            previousSyncSchemaVersion = 0;

            if (string.IsNullOrWhiteSpace(encodedString))
            {
                return;
            }

            var versionCheckSubStrings = encodedString.Split('!');

            var syncTimesEncodedString = versionCheckSubStrings[0];
            foreach (var encodedSyncTime in syncTimesEncodedString.Split(';'))
            {
                var splitted = encodedSyncTime.Split('|');
                if (splitted.Length == 2)
                    previousSyncStartTimes.Add(Guid.Parse(splitted[0]), PIUtilities.DecodeDateTimeUTC(splitted[1]));
            }

            if (versionCheckSubStrings.Length == 2)
                previousSyncSchemaVersion = int.Parse(versionCheckSubStrings[1]);
        }
        
        /// <summary>
        /// Pages through all datasources of the PI datasource class 40 at a time (offsets 0, 40, 80
        /// and so on) until the response has no Next link. Only datasources whose "PI Server ID"
        /// property is non-null are mapped. Two datasources for the same server ID throw
        /// InvalidOperationException naming both, which aborts the Index call that asked for the
        /// map.
        /// </summary>
        internal static Dictionary<string, string> FindPIDatasourceByPIServerID(IDatasourceConnectionServiceV2 connectionService)
        {
            var datasourceForPIServer = new Dictionary<string, string>();
            IDatasourcesApi api = connectionService.AgentService.ApiProvider.CreateDatasourcesApi();

            var offset = 0;
            DatasourceOutputListV1 output = null;
            do
            {
                output = api.GetDatasources("OSIsoft PI", null, offset, 40, false);
                output.Datasources.FindAll(d => d.AdditionalProperties.Exists(p => p.Name.Equals("PI Server ID") && p.Value != null)).ForEach(d =>
                {
                    var piServerId = d.AdditionalProperties.Find(p => p.Name.Equals("PI Server ID")).Value.ToString();
                    if (datasourceForPIServer.ContainsKey(piServerId))
                    {
                        throw new InvalidOperationException("PIServer '" + piServerId + "' is indexed twice. Please archive one of the datasources [" + d.DatasourceId + ", " + datasourceForPIServer[piServerId] + "] using `telneria datasource` command and disable the corresponding configuration in 'OSIsoft PI Connector.json'");
                    }

                    datasourceForPIServer.Add(piServerId, d.DatasourceId);
                });
                offset += 40;
            } while (output.Next != null);

            return datasourceForPIServer;
        }

        /// <summary>
        /// One full or incremental sync of every enabled database. It reads the stored sync state,
        /// rebuilds the per-run security state, picks a change list per database, syncs each
        /// database, and stores the updated times. A database that fails keeps its old sync time
        /// and makes the run skip archiving.
        /// </summary>
        public void Index(SyncMode syncMode)
        {
            Log.InfoFormat("{0}: Starting sync", PiSystem.Name);

            // Triggers only after an earlier Index call on this instance has completed, so the
            // first full sync after start-up never cancels. Clearing the flag before throwing lets
            // the next call proceed normally.
            if (readyForReinitialization &&
                syncMode == SyncMode.Full &&
                serverConfig.ReinitializeOnFullIndex == true)
            {
                Log.Debug("ReinitializeOnFullIndex set to true; starting reinitialization");
                ServerDisconnect.DisconnectRequested = true;
                Log.Debug("AF Server disconnect requested");
                readyForReinitialization = false;
                throw new OperationCanceledException(
                    "Indexing operation canceled to allow the connection to be reinitialized. The indexing will resume after the agent is restarted.");
            }

            // Get previous sync start time (or DateTime.MinValue if this is first time) for all databases (signals and scalars).
            // If the time is not found in this prior list (because this is the first time we sync this data source, or this database was flagged as
            // "changed" since the last sync), we will send all items in this database.
            var afDatabases = PiSystem.Databases;
            // Captured before any element is read. Changes made while the sync runs are later than
            // this stored time, so the next incremental run's change search still covers them.
            var currentServerTime = PiSystem.ServerTime.UtcTime;

            // A missing property yields null, which the decoder turns into no sync times and
            // version 0.
            var encodedVersionCheck = ConnectionService.Datasource.AdditionalProperties.Find(p => p.Name == dataVersionCheck)?.Value.ToString();

            DecodeDatasourceVersionCheck(encodedVersionCheck, out var databaseSyncTimes, out var previousSyncSchemaVersion);

            var changeInfoLists = new Dictionary<Guid, IList<IAFChangeInfo>>();

            // If there are configured additional properties, load the user-specified properties into memory
            if (serverConfig.AdditionalProperties != null)
            {
                // Replaced only when properties are configured; otherwise the list from an earlier
                // run, or null on the first run, stays in use.
                UserSpecifiedProperties = PIIndexingUtilities.CleanUserSpecifiedPropertiesList(serverConfig.AdditionalProperties);
            }

            // Reset on every run so that a point-security setting switched off does not leave a
            // stale map for SeriesInputFromAFAttribute.
            datasourceForPIServer = null;
            if (IncludePointSecurity)
            {
                datasourceForPIServer = FindPIDatasourceByPIServerID(ConnectionService);
            }

            indexedPiServers = new HashSet<string>();

            // Filled by the identity indexer and handed to UpdateAuthProperties even when
            // identities are off, in which case it stays empty.
            var groupToSyncAccumulator = new HashSet<string>();
            if (IncludeAFIdentitiesInIndex)
            {
                try
                {
                    IndexUserGroups(null, groupToSyncAccumulator);
                }
                catch (MissingMethodException ex)
                {
                    throw new InvalidOperationException("Unable to access Authentication and Authorization objects of AF. Please install PI AF Client 2017 or later (minimum OSIsoft.AFSDK 2.9) - or set the AFSecuritySynchronization > Identities to false in 'OSIsoft AF Connector.json' - " +
                                                            "AF Server ID '" + serverConfig.AFServerID + "' (for config entry '" + serverConfig.Name + "')", ex);
                }
            }            
            // Update the datasource's properties to include any defined mappings to Telneria Server's identity provider.
            PIAuthPropertiesManager.UpdateAuthProperties(ConnectionService, groupToSyncAccumulator, IncludeAFIdentitiesInIndex, IdentityMappingDatasourceClass, IdentityMappingDatasourceId);

            // Keeps only databases that have an enabled config entry, in server order. Databases
            // not yet in the config are skipped, so they appear only after UpdateConfig has added
            // and someone has enabled them.
            var databases = new List<IAFDatabase>();
            for (var i = 0; i < afDatabases.Count; i++)
            {
                var afDatabase = afDatabases.ElementAt(i);
                var database = serverConfig.Databases.Find(x => x.ID == afDatabase.ID);
                if (database == null || !database.Enabled)
                    continue;

                databases.Add(afDatabase);
            }

            // Only a warning; values above 1,000,000 are still used as given.
            if (syncMode == SyncMode.Incremental && IncrementalIndexingMaxChangedPerDatabase >
                maxChangedPerDatabaseBeforeWarning)
            {
                Log.WarnFormat(
                    "{0}: Config option IncrementalIndexingMaxChangedPerDatabase for server is set to a value greater than {1}, which may result in very high net-link memory usage and slow incremental indexing",
                    PiSystem.Name, maxChangedPerDatabaseBeforeWarning);
            }

            // Picks the change cutoff per database: a full sync or a stored schema version other
            // than 2 forces null, otherwise the stored time is used when present. In
            // changeInfoLists, null means walk every element, an empty list means skip the
            // database, and a non-empty list means process only those changes.
            foreach (var afDatabase in databases)
            {
                // Get the cut-off for detecting changed items for incremental indexing
                DateTime? previousSyncStartTime = null;
                if (databaseSyncTimes.ContainsKey(afDatabase.ID))
                {
                    previousSyncStartTime = databaseSyncTimes[afDatabase.ID];
                }

                if (syncMode == SyncMode.Full)
                {
                    Log.Info("Received request to sync metadata with syncMode=Full; will send all metadata to Telneria Server");
                    // Set it to null to re-send everything.
                    previousSyncStartTime = null;
                }
                else if (previousSyncSchemaVersion != SyncSchemaVersion)
                {
                    Log.InfoFormat("{0}: {1}: Sync schema has changed; will send all metadata to Telneria Server", PiSystem.Name,
                        afDatabase.Name);
                    // Set it to null to re-send everything.
                    previousSyncStartTime = null;
                }
                else if (previousSyncStartTime.HasValue)
                {
                    Log.InfoFormat("{0}: {1}: Previous sync start time {2} UTC", PiSystem.Name, afDatabase.Name, previousSyncStartTime);
                }
                else
                {
                    Log.InfoFormat("{0}: {1}: No previous sync start time supplied; will send all metadata to Telneria Server",
                        PiSystem.Name, afDatabase.Name);
                }

                // Determine total number of items in the entire DB and the number of elements that have changed
                var currentTotal = CountAllElements(afDatabase);
                Log.InfoFormat("{0}: {1}: Found {2} items in entire database", PiSystem.Name, afDatabase.Name, currentTotal);
                changeInfoLists[afDatabase.ID] = null;
                if (previousSyncStartTime.HasValue)
                {
                    var changeInfoList = GetChanges(afDatabase, previousSyncStartTime.Value);
                    var changeCount = changeInfoList.Count;
                    // GetChanges never returns more than the cap, so reaching it means more
                    // changes may exist. Example: cap 1000 and 1000 changes stores an empty list,
                    // SyncDatabase returns true without work, and this database's sync time still
                    // advances.
                    if (changeCount >= IncrementalIndexingMaxChangedPerDatabase)
                    {
                        changeInfoLists[afDatabase.ID] = new List<IAFChangeInfo>();
                        Log.InfoFormat(
                            "{0}: {1}: IncrementalIndexingMaxChangedPerDatabase ({2}) limit reached, incremental indexing for this database will be skipped, changes will be picked up at next full index.",
                            PiSystem.Name, afDatabase.Name, changeCount);
                    }
                    else
                    {
                        changeInfoLists[afDatabase.ID] = changeInfoList;
                        Log.InfoFormat("{0}: {1}: Found {2} changed items", PiSystem.Name, afDatabase.Name, changeCount);
                    }
                }
            }

            // A false result from any database keeps that database's old sync time, so its changes
            // are searched again next run, and causes archiving to be skipped below.
            var success = true;
            foreach (var database in databases)
            {
                if (!SyncDatabase(database, changeInfoLists[database.ID]))
                {
                    success = false;
                    continue;
                }
                // Update this database's sync start time to current server time
                databaseSyncTimes[database.ID] = currentServerTime;
            }

            // Stored even when some databases failed. Entries for databases that were not synced,
            // including disabled ones, are carried over unchanged because the decoded dictionary
            // is rewritten as a whole.
            var properties = new List<ScalarPropertyV1>
            {
                new ScalarPropertyV1
                {
                    Name = dataVersionCheck,
                    Value = EncodeDatasourceVersionCheck(databaseSyncTimes)
                }
            };
            ConnectionService.StoreDatasourceProperties(false, properties);

            // Lists PI servers whose points were indexed but which have no datasource in the map;
            // this is only logged and does not change success.
            if (IncludePointSecurity)
            {
                var missingPiServerIdList = indexedPiServers.Where(id => !datasourceForPIServer.ContainsKey(id)).ToList();
                if (missingPiServerIdList.Count > 0)
                {
                    Log.Error(PiSystem.Name + ": When PointSecurity is Enabled in 'OSIsoft AF Connector.json', Identities must be synchronized using PI Connector. Please make sure the following PI servers: [" + string.Join(", ", missingPiServerIdList) + "] are configured in your 'OSIsoft PI Connector.json'");
                }
            }

            if (!success)
            {
                Log.Error($"{PiSystem.Name}: At least one AFDatabase failed to index, skipping archiving");
                ConnectionService.SkipArchiving();
            }

            // Not reached when an exception escapes, so a failed run never arms the
            // reinitialization check.
            readyForReinitialization = true;
        }

        /// <summary>
        /// Logs when no mapping datasource is configured but indexes identities anyway. Group names
        /// found are added to the shared accumulator, which the caller passes on to
        /// UpdateAuthProperties.
        /// </summary>
        private void IndexUserGroups(string syncToken, HashSet<string> groupToSyncAccumulator)
        {
            if (IdentityMappingDatasourceId == null)
                Log.Info("For AF Server ID '" + serverConfig.AFServerID + "' (config entry '" + serverConfig.Name +
                         "') the mappings of AF identities to the Active Directory Groups are not sent. Reason: IdentityMappingDatasourceId is not specified. Note: This may be correct if Telneria is not connected to Active Directory.");

            new AFIdentitiesIndexer(PiSystem, ConnectionService, serverConfig.AFSecuritySynchronization, DatasourceId, groupToSyncAccumulator, new Regex(AFIdentityMappingsStopRegex)).IndexIdentities(syncToken);
        }

        /// <summary>
        /// Depth and count handed to LoadChildrenToDepth before element-reference copies are built.
        /// </summary>
        private const int maxDepthToPreLoadElementReferences = 5;
        private const int maxNumberElementReferencesToPreLoad = 250;

        /// <summary>
        /// Resolves the data ID to its attribute and reads its last certain time under the same
        /// disconnect handling as GetSamples.
        /// </summary>
        public TimeInstant GetLastCertainSignalKey(string dataId)
        {
            GetElementAndAttributeFromDataID(dataId, out _, out var afAttribute);
            TimeInstant key = null;
            PIUtilities.DisconnectOnCertainExceptions(() =>
            {
                key = PISeriesRequestUtilities.GetLastCertainTime(afAttribute);
            }, ServerDisconnect);

            return key;
        }

        /// <summary>
        /// Asks for a single result starting at index 0 only to obtain the total count through the
        /// out parameter.
        /// </summary>
        private int CountAllElements(IAFDatabase afDatabase)
        {
            afDatabase.FindElements(null, null, AFSearchField.Name, true, AFSortField.ID, AFSortOrder.Ascending, 0, 1, out var resultCount);
            return resultCount;
        }

        /// <summary>
        /// Pages through every element sorted by ID. The page size comes from a batch helper
        /// created with 100 items and a 10-second span and is adjusted after each page. resultCount
        /// starts at 1 so the loop runs once, and every FindElements call refreshes it. For each
        /// page the elements, and optionally their PI point attributes, are loaded before actionFn
        /// runs on each element.
        /// </summary>
        private void IterateThroughAllElements(IAFDatabase afDatabase, ElementActionFn actionFn, bool loadAttributes)
        {
            Log.InfoFormat("{0}: {1}: Iterating through all elements", PiSystem.Name, afDatabase.Name);
            var index = 0;
            var resultCount = 1;
            var batchSpan = TimeSpan.FromSeconds(10);
            var batchSizeHelper = ConnectionService.AgentService.CreateBatchSizeHelper(100, batchSpan);
            
            while (index < resultCount)
            {
                batchSizeHelper.Start();
                // A fixed sort on ID keeps index-based paging stable across calls.
                var elements = afDatabase.FindElements(null, null, AFSearchField.Name, true, AFSortField.ID, AFSortOrder.Ascending, index, batchSizeHelper.BatchSize, out resultCount);
                PiSystem.LoadElements(elements);
                IPIPointList attributePoints = null;
                if (loadAttributes)
                {
                    attributePoints = LoadPIAttributes(elements, getAllPropertiesToLoad(UserSpecifiedProperties));
                }
                // Timing stops before the actions run, so the next batch size reflects loading
                // cost only.
                batchSizeHelper.Stop();

                index += elements.Count;

                // Example: 500 elements are reported, two pages return 200 each, and the third
                // returns none; index is 400, the warning is logged, and the last 100 are skipped.
                if (elements.Count == 0 && index < resultCount)
                {
                    Log.WarnFormat("{0}: {1}: AFDatabase.FindElements reported {2} elements but only returned {3} of them, so the remaining ones will be ignored. This might be caused by a lack of permissions to access the elements.", PiSystem.Name, afDatabase.Name, resultCount, index);
                    break;
                }

                if (index < resultCount)
                {
                    Log.InfoFormat("{0}: {1}: AFDatabase.LoadElements: [{2}/{3}] - {4:#.00} seconds at {5:#.0} per second - next batch size: {6}", PiSystem.Name, afDatabase.Name, index, resultCount, batchSizeHelper.LastDuration.TotalSeconds, batchSizeHelper.LastItemsPerSecond, batchSizeHelper.BatchSize);
                }
                else
                {
                    Log.InfoFormat("{0}: {1}: AFDatabase.LoadElements: [{2}/{3}]", PiSystem.Name, afDatabase.Name, index, resultCount);
                }

                for (var i = 0; i < elements.Count; i++)
                {
                    actionFn(elements.ElementAt(i));
                }

                // We must unload the attributes or we get served from the attribute cache.
                attributePoints?.UnloadAllAttributes();
            }
        }

        /// <summary>
        /// Asks for changed elements with the full cap, then for changed templates with whatever
        /// budget is left, so the combined list never exceeds the cap. Null results become empty
        /// lists and the lastChange markers are ignored. Example: cap 1000 and 700 element changes
        /// limit the template query to 300.
        /// </summary>
        private IList<IAFChangeInfo> GetChanges(IAFDatabase afDatabase, DateTime previousSyncStartTime)
        {
            object lastChange;

            // the maximum amount allowed the FindChangedItems
            var elementChanges =
                afDatabase.FindChangedItems(AFIdentity.Element, false, IncrementalIndexingMaxChangedPerDatabase,
                    new AFTime(previousSyncStartTime), out lastChange)
                ?? new List<IAFChangeInfo>();
            var templateChanges =
                afDatabase.FindChangedItems(AFIdentity.ElementTemplate, false,
                    IncrementalIndexingMaxChangedPerDatabase - elementChanges.Count, new AFTime(previousSyncStartTime),
                    out lastChange)
                ?? new List<IAFChangeInfo>();
            return elementChanges.Concat(templateChanges).ToList();
        }

        /// <summary>
        /// Compares elements by ID, so different object instances for the same AF element collapse
        /// into one entry in the HashSets built by ProcessChangedElements and
        /// IterateThroughChanges. Two nulls are equal, and a null never equals a non-null.
        /// </summary>
        public class IAFElementIdComparer : EqualityComparer<IAFElement>
        {
            public override bool Equals(IAFElement x, IAFElement y)
            {
                if (x == null && y == null)
                    return true;
                if (x == null || y == null)
                    return false;

                return x.ID == y.ID;
            }

            public override int GetHashCode(IAFElement obj)
            {
                return obj.ID.GetHashCode();
            }
        }

        /// <summary>
        /// Processes changed elements first, then every element instantiated from a changed
        /// template. processedElementIDs is shared across both phases and all templates, so an
        /// element reached both ways runs actionFn once per pass. Objects that cannot be resolved
        /// are logged and skipped; ThreadInterruptedException is always rethrown so cancellation
        /// still propagates.
        /// </summary>
        private void IterateThroughChanges(IAFDatabase afDatabase, IList<IAFChangeInfo> changeInfoList, ElementActionFn actionFn, bool loadAttributes)
        {
            Log.InfoFormat("{0}: {1}: Iterating through {2} changes", PiSystem.Name, afDatabase.Name, changeInfoList.Count);

            var changes = changeInfoList.ToLookup(c => c.Identity);

            var processedElementIDs = new HashSet<Guid>();

            var assets = new List<IAFElement>();
            foreach (var changeInfo in changes[AFIdentity.Element])
            {
                try
                {
                    // A change record that resolves to something other than an element makes the
                    // cast throw, and the catch below logs and skips it.
                    assets.Add((IAFElement) changeInfo.FindObject(PiSystem, true));
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Log.WarnFormat("{0}: {1}: Error retrieving AF element '{2}': {3}", PiSystem.Name, afDatabase.Name, changeInfo.ID, ex);
                }
            }

            var assetsToProcess = assets.Where(x => !processedElementIDs.Contains(x.ID)).ToList();
            Log.InfoFormat("{0}: {1}: Processing {2} changed elements", PiSystem.Name, afDatabase.Name, assetsToProcess.Count);

            ProcessChangedElements(assetsToProcess, afDatabase, actionFn, loadAttributes);
            // Only the listed elements are recorded; ancestors added inside ProcessChangedElements
            // are not, so a template instance that is also such an ancestor runs again.
            assetsToProcess.ForEach(x => processedElementIDs.Add(x.ID));

            var templates = new List<IAFElementTemplate>();
            foreach (var changeInfo in changes[AFIdentity.ElementTemplate])
            {
                try
                {
                    templates.Add((IAFElementTemplate) changeInfo.FindObject(PiSystem, true));
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Log.WarnFormat("{0}: {1}: Error retrieving AF element template '{2}': {3}", PiSystem.Name, afDatabase.Name, changeInfo.ID, ex);
                }
            }
            Log.InfoFormat("{0}: {1}: Processing {2} changed element templates", PiSystem.Name, afDatabase.Name, templates.Count);

            int pageIndex, totalCount = 0;
            foreach (var template in templates)
            {
                // Each template pages from zero; totalCount is rewritten by every
                // FindInstantiatedElements call.
                pageIndex = 0;
                do
                {
                    // The page is advanced by the number of instances returned. totalCount is
                    // updated by the call through out, and an empty page ends the loop even if
                    // totalCount says more remain.
                    var instances = template.FindInstantiatedElements(true, AFSortField.ID, AFSortOrder.Ascending, pageIndex, ElementTemplateInstancesPageSize, out totalCount);
                    if (instances == null || instances.Count == 0)
                        break;

                    // Keeps only element instances, removes duplicates within the page by ID, and
                    // drops anything already processed by an earlier phase or template.
                    var instancesToProcess = new HashSet<IAFElement>(instances.Where(c => c is IAFElement).Cast<IAFElement>().ToList(), new IAFElementIdComparer())
                        .Where(x => !processedElementIDs.Contains(x.ID)).ToList();
                    ProcessChangedElements(instancesToProcess, afDatabase, actionFn, loadAttributes);
                    instancesToProcess.ForEach(x => processedElementIDs.Add(x.ID));

                    pageIndex += instances.Count;
                    Log.InfoFormat("{0}: {1}: Processed {2}/{3} changed AF elements due to changed AF element template '{4}'", PiSystem.Name, afDatabase.Name, pageIndex, totalCount, template.Name);
                } while (pageIndex < totalCount);
            }
        }

        /// <summary>
        /// Deduplicates by ID. When element references are synced, it adds every ancestor reachable
        /// through primary and referencing parents, so copies built beneath those ancestors are
        /// sent again. A failure while walking one element's hierarchy is logged and that element
        /// is still processed.
        /// </summary>
        private void ProcessChangedElements(IList<IAFElement> elements, IAFDatabase afDatabase, ElementActionFn actionFn, bool loadAttributes)
        {
            var elementsToProcess = new HashSet<IAFElement>(elements, new IAFElementIdComparer());
            if (serverConfig.SyncElementReferences)
            {
                foreach (var asset in elements)
                {
                    try
                    {
                        // The list is seeded with the element's own ID so a reference cycle
                        // leading back to it stops the walk.
                        var referenceParents = GetParentsUpHierarchy(asset, new List<string>() { asset.ID.ToString() });
                        referenceParents.ForEach(p => elementsToProcess.Add(p));
                    }
                    catch (ThreadInterruptedException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        Log.WarnFormat("{0}: {1}: Error retrieving hierarchy of AF element '{2}': {3}", PiSystem.Name, afDatabase.Name, asset.ID, ex);
                    }
                }
            }

            IPIPointList attributePoints = null;
            if (loadAttributes)
            {
                // PI point attributes are loaded once for the whole set before any action runs and
                // unloaded after all have run.
                attributePoints = LoadPIAttributes(elementsToProcess, getAllPropertiesToLoad(UserSpecifiedProperties));
            }

            foreach (var element in elementsToProcess)
            {
                actionFn(element);
            }

            // We must unload the attributes or we get served from the attribute cache.
            attributePoints?.UnloadAllAttributes();
        }

        /// <summary>
        /// Collects every attribute whose data reference plug-in is named "PI Point", resolves
        /// those attributes to PI points, drops nulls, and bulk-loads the requested point
        /// attributes. An element whose attributes cannot be read is logged and skipped, and a
        /// failed bulk load is logged while the list is still returned for the caller to unload. A
        /// null element sequence returns an empty list.
        /// </summary>
        private static IPIPointList LoadPIAttributes(IEnumerable<IAFElement> elements, string[] loadedAttributes)
        {
            var pipoints = ClassFactory.Instance.CreatePIPointList();
            if (elements == null)
                return pipoints;

            var afattributes = new List<IAFAttribute>();
            foreach (var element in elements)
            {
                try
                {
                    var attributes = element.Attributes.Where(a => a.DataReferencePlugIn != null && a.DataReferencePlugIn.ToString() == "PI Point");
                    afattributes.AddRange(attributes);
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Log.Warn("For some AF Attributes in the AF Element with path "
                             + element.GetPath()
                             + ", the PIPoint Attributes could not be loaded due to exception: " + ex.Message, ex);
                }
            }

            var pipointvalues = ClassFactory.Instance.CreateAFAttributeList(afattributes).GetPIPointValues();
            var validpipoints = pipointvalues.Where(pipoint => pipoint != null).ToList();

            pipoints.AddRange(validpipoints);
            try
            {
                pipoints.LoadAttributes(loadedAttributes);
            }
            catch (ThreadInterruptedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.WarnFormat("Error loading PIAttributes for a batch of elements. This will make indexing slower.\n{0}", ex);
            }

            return pipoints;
        }

        /// <summary>
        /// Builds "&lt;prefix&gt;&lt;element GUID&gt;/&lt;attribute GUID&gt;", adding the scalar
        /// suffix when isScalar is true. If the check throws, the error is logged and no suffix is
        /// added. Example: prefix "REF:P_", element E, scalar attribute A gives "REF:P_E/A-Scalar".
        /// </summary>
        private string EncodeDataIDForAttribute(IAFElement afContainingElement, IAFAttribute afAttribute, string idPrefix = "")
        {
            var scalarSuffix = "";
            try
            {
                if (isScalar(afAttribute))
                {
                    scalarSuffix = ScalarDataIdSuffix;
                }
            }
            catch (Exception ex)
            {
                Log.Warn("Unable to access DataReference for AF Attribute " + afAttribute.Name, ex);
            }

            return idPrefix + afContainingElement.ID + "/" + afAttribute.ID + scalarSuffix;
        }

        /// <summary>
        /// Undoes the encoding in reverse order: scalar suffix, then reference prefix, then the
        /// slash split. Example: "REF:P_E/A-Scalar" becomes "REF:P_E/A", which holds three GUIDs
        /// and the prefix, so the part after the last '_' is kept, "E/A", giving E and A. Non-GUID
        /// parts make Guid.Parse throw.
        /// </summary>
        private void DecodeElementAndAttributeIDsFromDataID(string dataID, out Guid afContainingElementID,
            out Guid afAttributeID)
        {
            if (dataID.EndsWith(ScalarDataIdSuffix))
            {
                // If this is scalar, chop off the suffix that was appended in the EncodeDataIDForAttribute call
                dataID = dataID.Remove(dataID.Length - ScalarDataIdSuffix.Length, ScalarDataIdSuffix.Length);
            }

            if (IsElementReferenceDataId(dataID))
            {
                dataID = GetOriginalDataIdFromPrefixed(dataID);
            }

            var idSplitted = dataID.Split('/');
            afContainingElementID = Guid.Parse(idSplitted[0]);
            // not all data ids will have an attribute guid, for example the datasource
            afAttributeID = idSplitted.Length > 1 ? Guid.Parse(idSplitted[1]) : Guid.Empty;
        }

        // Important that these data IDs isn't overlapping other Data IDs such as the one for (attribute) Signals.
        // Hence all suffixes must have one property in common: using the default [a-zA-Z-] seems reasonable.
        private readonly string ScalarDataIdSuffix = "-Scalar";
        /// <summary>
        /// Name of the datasource property that holds the encoded sync times and schema version.
        /// </summary>
        private readonly string dataVersionCheck = "Data Version Check";
        private object syncInProgressLock = new object();
        /// <summary>
        /// One helper instance is shared by every series request made through GetSamples.
        /// </summary>
        private readonly ArcMaxCollectHelper arcMaxCollectHelper = new ArcMaxCollectHelper();
        /// <summary>
        /// Page size for GetAllParents in both the relationship pass and GetParentsUpHierarchy.
        /// </summary>
        internal static int MaxNumberOfParentsToFetch = 500;
        /// <summary>
        /// Threshold for the warning in Index only; it does not limit anything.
        /// </summary>
        private int maxChangedPerDatabaseBeforeWarning = 1000000;

        /// <summary>
        /// An empty change list returns true at once, a null list walks every element, and any
        /// other list walks only the changes. The database root asset is put and flushed first, and
        /// a failure there returns false before any element is touched. Two passes follow, one for
        /// assets and attribute signals and one for relationships and element references, with
        /// flushes at the end. success is shared by reference with every TryPutOrFlush call and
        /// closure.
        /// </summary>
        private bool SyncDatabase(IAFDatabase afDatabase, IList<IAFChangeInfo> changeInfoList)
        {
            if (changeInfoList != null && changeInfoList.Count == 0)
            {
                Log.InfoFormat("{0}: {1}: No sync'ing necessary for this database", PiSystem.Name, afDatabase.Name);
                return true; // No need to sync anything
            }

            var success = true;
            Log.InfoFormat("{0}: {1}: Starting sync of assets, signals, and scalars",PiSystem.Name, afDatabase.Name);

            // Put a root asset for this database
            var assetInput = new PutAssetInputV1
            {
                Name = afDatabase.Name,
                DataId = afDatabase.ID.ToString()
            };
            if (afDatabase.Description != null)
            {
                assetInput.Description = afDatabase.Description;
            }
            assetInput.Properties = new List<ScalarPropertyV1>()
                    { new("AF Path", "string", afDatabase.GetPath()) };
            if (AFElementsSecurity)
            {
                AFSecurityUtilities.SetAssetSecurityAttributes(assetInput, afDatabase.Security, AFWorldMapping);
            }
            else
            {
                assetInput.SecurityString = Constants.SECURITY_STRING_NOT_USED;
            }

            // Both the put and the flush go through TryPutOrFlush, so an exception in either
            // clears success and triggers the early return.
            TryPutOrFlush(() => ConnectionService.PutRootAsset(assetInput), afDatabase, ref success);

            TryPutOrFlush(() => ConnectionService.FlushRootAssets(), afDatabase, ref success);
            if (!success)
            {
                Log.ErrorFormat("{0}: {1}: Sync couldn't proceed because of errors, see above", PiSystem.Name, afDatabase.Name);
                return false;
            }

            // Passed into signal creation so each PI point used by a signal records its server's
            // unique ID for the point security check at the end of Index.
            Action<IPIPoint> piPointTracker = piPoint =>
            {
                var id = piPoint.Server.UniqueID;
                if (!indexedPiServers.Contains(id))
                {
                    indexedPiServers.Add(id);
                }
            };

            // Asset pass for one element: skips orphans (no parent, not root) unless configured,
            // and skips elements the agent cannot read. It then builds the asset with its
            // properties and security, puts it, and sends signals and scalars for all its
            // attributes. An exception is logged and the element skipped without clearing success.
            ElementActionFn assetActionFn = afElement =>
            {
                try
                {
                    if (!serverConfig.SyncOrphanedElements && afElement.Parent == null && !afElement.IsRoot)
                    {
                        Log.Debug($"SyncOrphanedElements is false and element with ID {afElement.ID} " +
                                  $"is not a root Element and its parent is null; skipping PutAsset");
                        return;
                    }

                    if (!afElement.Security.CanRead)
                    {
                        Log.Debug($"Element with ID {afElement.ID} cannot be read by the agent; skipping PutAsset");
                        return;
                    }

                    var assetInput = new PutAssetInputV1
                    {
                        Name = afElement.Name,
                        DataId = afElement.ID.ToString()
                    };
                    if (!string.IsNullOrEmpty(afElement.Description))
                    {
                        assetInput.Description = afElement.Description;
                    }

                    assetInput.Properties = new List<ScalarPropertyV1> ();
                    AFUtilities.SetCategories(assetInput, afElement);

                    if (afElement.GetPath() != null)
                    {
                        assetInput.Properties.Add(new ScalarPropertyV1
                                { Name = "AF Path", Value = afElement.GetPath() });
                    }
                    // An element reachable through several parents has several paths; they are
                    // joined with ';' into one property.
                    if (afElement.GetPaths() != null && afElement.GetPaths().Length > 0)
                    {
                        assetInput.Properties.Add(new ScalarPropertyV1
                            { Name = "AF Paths", Value = string.Join(";" , afElement.GetPaths())});
                    }
                    if (afElement.Template != null)
                    {
                        assetInput.Properties.Add(new ScalarPropertyV1
                            { Name = "Template", Value = afElement.Template.ToString()});
                    }
                    // Notification, annotation and analysis properties are sent only when the SDK
                    // version read at type initialization supports them.
                    if (supportsNotifications)
                    {
                        assetInput.Properties.Add(new ScalarPropertyV1
                            { Name = "HasNotifications", Value = afElement.HasNotifications});
                        if (afElement.GetNotifications() != null && afElement.GetNotifications().Count > 0)
                        {
                            assetInput.Properties.Add(new ScalarPropertyV1
                            {
                                Name = "Notifications",
                                Value = string.Join(";", afElement.GetNotifications().ToList().Select(x => x.ToString()))
                            });
                        }
                    }
                    if (supportsAnnotations)
                    {
                        if (afElement.IsAnnotated)
                        {
                            assetInput.Properties.Add(new ScalarPropertyV1
                            {
                                Name = "Annotations", Value = string.Join(";", afElement.GetAnnotations())
                            });
                        }
                        assetInput.Properties.Add(new ScalarPropertyV1{ Name = "IsAnnotated", Value = afElement.IsAnnotated});
                    }
                    if (afElement.Version != null)
                    {
                        assetInput.Properties.Add(new ScalarPropertyV1
                            { Name = "AF Version", Value = afElement.Version.ToString()});
                        // Format "s" plus "Z" gives the UTC modify time in the
                        // yyyy-MM-ddTHH:mm:ssZ pattern.
                        assetInput.Properties.Add(new ScalarPropertyV1{ Name = "AF ModifyDate", Value = afElement.Version.ModifyDate.UtcTime.ToString("s")  + "Z"  });
                    }
                    if (supportsAnalyses)
                    {
                        if (afElement.HasAnalyses)
                        {
                            assetInput.Properties.Add(new ScalarPropertyV1
                            {
                                Name = "Analyses", Value = string.Join(";", afElement.Analyses)
                            });
                        }
                        assetInput.Properties.Add(new ScalarPropertyV1{ Name = "HasAnalyses", Value = afElement.HasAnalyses});
                    }
                    
                    assetInput.Properties.Add(new ScalarPropertyV1{Name = "HasChildren", Value = afElement.HasChildren});

                    // Get all extended properties of this AFElement. This variable contains all user-defined properties.
                    try
                    {
                        // Keys that are null or blank and null values are skipped with a warning.
                        // An ArgumentException while reading the collection drops all extended
                        // properties of this element but still sends the asset.
                        if (afElement.ExtendedProperties != null)
                        {
                            // Loop throug the extended property list of this element
                            foreach (var prop in afElement.ExtendedProperties)
                            {
                                if (string.IsNullOrWhiteSpace(prop.Key))
                                {
                                    Log.WarnFormat("Skipping ExtendedProperty of AFElement {0} due to null or blank Key", afElement.Name);
                                    continue;
                                }

                                if (prop.Value == null)
                                {
                                    Log.WarnFormat("Skipping ExtendedProperty with Key '{0}' of AFElement {1} due to null Value", prop.Key, afElement.Name);
                                    continue;
                                }

                                // Send the property to ingestion for this AFElement
                                assetInput.Properties.Add(new ScalarPropertyV1{ Name = prop.Key, Value = prop.Value.ToString()});
                            }
                        }
                    }
                    catch (ArgumentException) //Exception thrown at AFElement.ExtendedProperties. Catching here to allow Indexing without ExtendedProperties.
                    {
                        Log.WarnFormat("Unable to index ExtendedProperties for AFElement {0} due to a server error.", afElement.Name);
                    }

                    // Either copies the element's AF security using the world mapping, or marks
                    // the security string as unused; AddDuplicatedElement and the root asset
                    // follow the same rule.
                    if (AFElementsSecurity)
                    {
                        AFSecurityUtilities.SetAssetSecurityAttributes(assetInput, afElement.Security, AFWorldMapping);
                    }
                    else
                    {
                        assetInput.SecurityString = Constants.SECURITY_STRING_NOT_USED;
                    }

                    TryPutOrFlush(() => ConnectionService.PutAsset(assetInput), afDatabase, ref success);

                    // Top-level attributes start with an empty name prefix; SyncAttributeSignals
                    // adds "Parent/" for each nesting level.
                    SyncAttributeSignals(afDatabase, afElement, afElement.Attributes, "", ref success, piPointTracker);
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Log.ErrorFormat("{0}: {1}: Error processing AFElement '{2}': {3}", PiSystem.Name, afDatabase.Name, afElement.ID, ex);
                }
            };

            // The asset pass always loads PI point attributes because its signals need them; the
            // relationship pass below loads them only when element-reference copies, which also
            // send signals, may be built.
            if (changeInfoList == null)
            {
                IterateThroughAllElements(afDatabase, assetActionFn, true);
            }
            else
            {
                IterateThroughChanges(afDatabase, changeInfoList, assetActionFn, true);
            }

            Log.InfoFormat("{0}: {1}: Starting relationship{2} sync", PiSystem.Name, afDatabase.Name, serverConfig.SyncElementReferences ? " and element references" : "");

            // Sync the element relationships for every element
            var treeInput = new AssetTreeSingleInputV1 { };

            // Counts extra parents across the whole relationship pass for the summary log.
            var elementReferenceCount = 0;
            // Relationship pass for one element: same orphan and read checks as the asset pass,
            // then a relationship from its parent, relationships for its attributes, and, when
            // element references are enabled, copies of the element's subtree under every
            // non-primary parent.
            ElementActionFn treeActionFn = afElement =>
            {
                try
                {
                    treeInput = new AssetTreeSingleInputV1();
                    var parentElement = afElement.Parent;

                    if (!serverConfig.SyncOrphanedElements && afElement.Parent == null && !afElement.IsRoot)
                    {
                        Log.Debug($"SyncOrphanedElements is false and element with ID {afElement.ID} " +
                                  $"is not a root Element and its parent is null; skipping PutRelationship");
                        return;
                    }

                    if (!afElement.Security.CanRead)
                    {
                        Log.Debug($"Element with ID {afElement.ID} cannot be read by the agent; skipping PutRelationship");
                        return;
                    }
#pragma warning disable CS0618
                    // A top-level element has no parent, so it is attached to the database's root
                    // asset, whose data ID is the database GUID.
                    treeInput.ParentDataId = Equals(null, parentElement) ? afDatabase.ID.ToString() : parentElement.ID.ToString();
                    treeInput.ChildDataId = afElement.ID.ToString();
#pragma warning restore CS0618

                    TryPutOrFlush(() => ConnectionService.PutRelationship(treeInput), afDatabase, ref success);

                    // Sync all of this element's attributes (with name nesting)
                    SyncAttributeRelationships(afDatabase, afElement, afElement.Attributes, afElement.ID.ToString(),
                        ref success, false);

                    if (serverConfig.SyncElementReferences)
                    {
                        var resultCount = 1;
                        // i advances by the size of each page of parents; resultCount starts at 1
                        // to enter the loop and is refreshed by each GetAllParents call.
                        for (var i = 0; i < resultCount;)
                        {
                            var parents =
                                afElement.GetAllParents(i, MaxNumberOfParentsToFetch, out resultCount);
                            // An empty page while more parents are reported would otherwise loop
                            // forever; unlike the asset pass, this case clears success.
                            if (parents.Count == 0 && i < resultCount)
                            {
                                Log.WarnFormat("{0}: {1}: While indexing the parents of AF Element {2} the AF SDK reported the existence of {3} parents but only returned {4} of them, so the remaining ones will be ignored. This might be caused by a lack of permissions to access the parents.",
                                    PiSystem.Name, afDatabase.Name, afElement.ID, resultCount, i);
                                success = false;
                                break;
                            }

                            // Removes the primary parent by comparing ID strings. Example: primary
                            // parent P with referencing parents Q and R leaves Q and R, each of
                            // which gets its own copy of the subtree. A null primary parent keeps
                            // every returned parent.
                            var elementReferenceParents = parents.ToList().Where(parent =>
                                !parent.ID.ToString().Equals(parentElement?.ID.ToString())).ToList();
                            var countNewParents = elementReferenceParents.Count;
                            if (countNewParents > 0)
                            {
                                elementReferenceCount += countNewParents;

                                // &= keeps success false once any reference copy fails.
                                success &=
                                    IndexElementReferences(afDatabase, afElement, elementReferenceParents,
                                        piPointTracker);
                            }

                            i += parents.Count;
                        }
                    }
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Log.ErrorFormat("{0}: {1}: Error processing AFElement relationship '{2}': {3}", PiSystem.Name, afDatabase.Name, afElement.ID.ToString(), ex);
                }
            };

            if (changeInfoList == null)
            {
                IterateThroughAllElements(afDatabase, treeActionFn, serverConfig.SyncElementReferences);
            }
            else
            {
                IterateThroughChanges(afDatabase, changeInfoList, treeActionFn, serverConfig.SyncElementReferences);
            }

            if (serverConfig.SyncElementReferences)
            {
                Log.InfoFormat("Indexed {0} element references (other than primary parent-child relationships)", elementReferenceCount);
            }

            // Each flush runs even if an earlier one failed, and any failing flush clears success.
            TryPutOrFlush(() => ConnectionService.FlushSignals(), afDatabase,ref success);
            TryPutOrFlush(() => ConnectionService.FlushScalars(), afDatabase, ref success);
            TryPutOrFlush(() => ConnectionService.FlushAssets(), afDatabase, ref success);
            TryPutOrFlush(() => ConnectionService.FlushRelationships(), afDatabase, ref success);

            if (success)
            {
                Log.InfoFormat("{0}: {1}: Sync successfully completed, see above for any errors", PiSystem.Name, afDatabase.Name);
            }
            else
            {
                Log.InfoFormat("{0}: {1}: Sync completed with errors, see above", PiSystem.Name, afDatabase.Name);
            }

            return success;
        }

        /// <summary>
        /// Runs one put or flush and logs per-item errors. Item errors do not change success; only
        /// an exception does. ThreadInterruptedException is rethrown so cancellation is not
        /// swallowed.
        /// </summary>
        internal void TryPutOrFlush(Func<List<ItemUpdateOutputV1>> putFunction, IAFDatabase afDatabase, ref bool success)
        {
            try
            {
                LogBadItems(putFunction(), afDatabase);
            }
            catch (ThreadInterruptedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("{0}: {1}: Error writing items to Telneria Server:\n{2}", PiSystem.Name, afDatabase.Name, ex);
                success = false;
            }
        }

        /// <summary>
        /// Logs at most 20 failed items, each with the AF path found by decoding its data ID. An ID
        /// whose element no longer exists throws during the lookup, and the calling TryPutOrFlush
        /// then treats that as a write error.
        /// </summary>
        private void LogBadItems(List<ItemUpdateOutputV1> items, IAFDatabase afDatabase)
        {
            if (items == null)
                return;

            var bad = items.FindAll(x => x.ErrorMessage != null);

            if (bad.Count == 0)
                return;

            if (bad.Count > 20)
                Log.WarnFormat("{0}: {1}: Could not sync {2} items, logging only the first {3} errors:",
                    PiSystem.Name, afDatabase.Name, bad.Count, 20);
            else
                Log.WarnFormat("{0}: {1}: Could not sync {2} items:", PiSystem.Name, afDatabase.Name, bad.Count);

            // Example: 35 failed items give a header naming 35 and the first 20 detailed entries.
            for (var i = 0; i < Math.Min(20, bad.Count); i++)
            {
                var item = bad[i];
                GetElementAndAttributeFromDataID(item.DataId, out var afElement, out var afAttribute);
                // afAttribute may be null, since some inputs aren't attribute-based, e.g., database, template, etc.
                Log.WarnFormat("{0}: {1}: DataID: {2} Item: '{3}' ErrorMessage: {4}",
                    PiSystem.Name, afDatabase.Name, item.DataId, afAttribute?.GetPath() ?? afElement.GetPath(), item.ErrorMessage);
            }
        }

        /// <summary>
        /// Sends each attribute as a signal, or as a scalar when isScalar holds, then recurses into
        /// its child attributes with "Name/" appended to the prefix. Hidden or excluded attributes
        /// are skipped only when the SDK supports those flags and the config asks for it. An
        /// exception is logged per attribute and also skips its children, since the recursion is
        /// inside the try.
        /// </summary>
        internal void SyncAttributeSignals(IAFDatabase afDatabase, IAFElement afElement,
            IAFAttributes afAttributes, string namePrefix, ref bool success, Action<IPIPoint> piPointTracker,
            bool isElementReference = false, string idPrefix = "")
        {
            for (var i = 0; i < afAttributes.Count; i++)
            {
                var afAttribute = afAttributes.ElementAt(i);
                if (supportsHiddenAndExcludedAttributes &&
                    ((serverConfig.IgnoreHiddenAttributes && afAttribute.IsHidden) ||
                     (serverConfig.IgnoreExcludedAttributes && afAttribute.IsExcluded)))
                    continue;

                try
                {
                    if (!isScalar(afAttribute))
                    {
                        var seriesInput = PIIndexingUtilities.SeriesInputFromAFAttribute(afAttribute,
                            new SecurityAttributeSpec
                            {
                                IncludeSecurityAttribute = IncludePointSecurity,
                                PIWorldMapping = PIWorldMapping,
                                DatasourceIdForPIServerID = datasourceForPIServer
                            },
                            piPointTracker,
                            UserSpecifiedProperties);
                        // With NestChildAttributes the plain name is sent and the hierarchy is
                        // carried by relationships; otherwise names are flattened. Example: child
                        // "Speed" under "Pump" is named "Speed" when nesting and "Pump/Speed" when
                        // not.
                        seriesInput.Name = (serverConfig.NestChildAttributes ? "" : namePrefix) + afAttribute.Name;
                        seriesInput.DatasourceClass = DatasourceClass;
                        seriesInput.DatasourceId = DatasourceId;
                        AFUtilities.SetCategories(seriesInput, afAttribute);
                        // Reference copies reuse the attribute GUIDs, so idPrefix keeps each
                        // copy's data ID distinct from the primary one and from copies under other
                        // parents.
                        if (isElementReference)
                        {
                            // The same signal may appear more than once in the AF hierarchy due to element references so prefix its
                            // dataID with the index from the current path
                            seriesInput.DataId = EncodeDataIDForAttribute(afElement, afAttribute, idPrefix);
                            seriesInput.AdditionalProperties.Add(new ScalarPropertyV1
                            {
                                Name = "AF Element Reference", Value = true
                            });
                        }
                        else
                        {
                            seriesInput.DataId = EncodeDataIDForAttribute(afElement, afAttribute, "");
                        }
                        AFUtilities.SetValueType(seriesInput, afAttribute);
                        AFUtilities.SetDataReference(seriesInput, afAttribute);

                        TryPutOrFlush(() => ConnectionService.PutSignal(seriesInput), afDatabase, ref success);
                    }
                    else
                    {
                        var scalarInput = new PutScalarInputV1
                        {
                            Name = (serverConfig.NestChildAttributes ? "" : namePrefix) + afAttribute.Name,
                            Description = afAttribute.Description,
                            Properties = new List<ScalarPropertyV1>()
                        };
                        scalarInput.Properties.Add(new ScalarPropertyV1 { Name = "AF Path", Value = afAttribute.GetPath() });
                        AFUtilities.SetCategories(scalarInput, afAttribute);

                        if (isElementReference)
                        {
                            scalarInput.DataId = EncodeDataIDForAttribute(afElement, afAttribute, idPrefix);
                            scalarInput.Properties.Add(new ScalarPropertyV1 { Name = "AF Element Reference", Value = true });
                        }
                        else
                        {
                            scalarInput.DataId = EncodeDataIDForAttribute(afElement, afAttribute, "");
                        }

                        if (afAttribute.DefaultUOM != null)
                        {
                            scalarInput.Properties.Add(new ScalarPropertyV1 { Name = "Display Units", Value = afAttribute.DefaultUOM.Abbreviation });
                        }

                        // The current value becomes the scalar's formula. Strings and enumeration
                        // values are escaped as string formulas, other values use ToString, and a
                        // bad or null value yields "SCALAR.INVALID".
                        var value = afAttribute.GetValue();
                        if (value.IsGood && value.Value != null)
                        {
                            if (value.Value is string || value.Value is AFEnumerationValue)
                            {
                                scalarInput.Formula = FormulaHelper.EscapeStringAsFormula(value.Value.ToString());
                            }
                            else
                            {
                                scalarInput.Formula = value.Value.ToString();
                            }

                            if (value.UOM != null)
                            {
                                scalarInput.UnitOfMeasure = value.UOM.Abbreviation;
                            }
                        }
                        else
                        {
                            scalarInput.Formula = "SCALAR.INVALID";
                        }

                        AFUtilities.SetValueType(scalarInput, afAttribute);
                        AFUtilities.SetDataReference(scalarInput, afAttribute);

                        TryPutOrFlush(() => ConnectionService.PutScalar(scalarInput), afDatabase, ref success);
                    }

                    // The recursion prefix always includes parent names, whatever the nesting
                    // setting; nesting only changes the name sent above.
                    var attributeName = namePrefix + afAttribute.Name;
                    if (afAttribute.Attributes != null && afAttribute.Attributes.Count > 0)
                    {
                        SyncAttributeSignals(afDatabase, afElement, afAttribute.Attributes, attributeName + "/", ref success, piPointTracker, isElementReference, idPrefix);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Log.WarnFormat("{0}: {1}: Error processing AFAttribute '{2}': {3}", PiSystem.Name, afDatabase.Name, afAttribute.GetPath(), ex);
                }
            }
        }

        /// <summary>
        /// Puts a relationship from parentDataId to each attribute. With NestChildAttributes, child
        /// attributes hang under their parent attribute; otherwise they hang under the same parent,
        /// usually the element. Reference copies derive their ID prefix from parentDataId, so it
        /// matches the IDs SyncAttributeSignals produced from the same copy ID.
        /// </summary>
        internal void SyncAttributeRelationships(IAFDatabase afDatabase, IAFElement afElement, IAFAttributes afAttributes, string parentDataId, ref bool success, bool isElementReference = false)
        {
            for (var i = 0; i < afAttributes.Count; i++)
            {
                var afAttribute = afAttributes.ElementAt(i);
                if (supportsHiddenAndExcludedAttributes &&
                    ((serverConfig.IgnoreHiddenAttributes && afAttribute.IsHidden) ||
                     (serverConfig.IgnoreExcludedAttributes && afAttribute.IsExcluded)))
                    continue;

                try
                {
                    var childDataId = EncodeDataIDForAttribute(afElement, afAttribute, "");
                    if (isElementReference)
                    {
                        // The same signal may appear more than once in the AF hierarchy due to element references so prefix its
                        // dataID with the index from the current path
                        childDataId = EncodeDataIDForAttribute(afElement, afAttribute, GetDataIdPrefixFromParentOfAttribute(parentDataId));
                    }
                    else
                    {
                        childDataId = EncodeDataIDForAttribute(afElement, afAttribute, "");
                    }

                    var treeInput = new AssetTreeSingleInputV1
                    {
                        ParentDataId = parentDataId,
                        ChildDataId = childDataId
                    };

                    TryPutOrFlush(() => ConnectionService.PutRelationship(treeInput), afDatabase, ref success);

                    if (afAttribute.Attributes != null && afAttribute.Attributes.Count > 0)
                    {
                        var newParentId = serverConfig.NestChildAttributes ? childDataId : parentDataId;
                        SyncAttributeRelationships(afDatabase, afElement, afAttribute.Attributes, newParentId, ref success, isElementReference);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Log.WarnFormat("{0}: {1}: Error processing AFElement relationship '{2}': {3}",PiSystem.Name, afDatabase.Name, afAttribute.GetPath(), ex.Message);
                }
            }
        }

        /// <summary>
        /// An attribute counts as scalar when it has no data reference, its category string
        /// contains the marker literal checked case-insensitively, or it is a configuration item;
        /// everything else becomes a signal.
        /// </summary>
        private bool isScalar(IAFAttribute afAttribute)
        {
            return afAttribute.DataReference == null ||
                   afAttribute.CategoriesString.ToLower().Contains("seeqscalar") ||
                   afAttribute.IsConfigurationItem;
        }

        /// <summary>
        /// A null property list passes null on to the helper through the null-conditional operator.
        /// </summary>
        internal static string[] getAllPropertiesToLoad(List<UserSpecifiedProperty> userSpecifiedProperties)
        {
            return PIIndexingUtilities.GetAllPropertiesToLoad(
                userSpecifiedProperties?.Select(p => p.PIAttributeName).ToList()).ToArray();
        }

        /// <summary>
        /// Preloads children to a bounded depth, then for each extra parent builds the branch of
        /// IDs from the database down to this element. Branches that repeat an ID are skipped.
        /// Otherwise the element is added as a copy under the parent and its children are copied
        /// recursively. Returns false if any put failed.
        /// </summary>
        public bool IndexElementReferences(IAFDatabase afDatabase, IAFElement afElement, List<IAFElement> extraParents, Action<IPIPoint> piPointTracker)
        {
            var success = true;
            afElement.LoadChildrenToDepth(maxDepthToPreLoadElementReferences, maxNumberElementReferencesToPreLoad);

            // Set of Parents that will be present in the HierarchicalTree more than once due to element reference
            foreach (var parent in extraParents)
            {
                var branchPath = parent.GetPathOfIDs(afDatabase).Concat(new List<string>() {afElement.ID.ToString()}).ToList();
                
                var encodedParentIds = parent.ID.ToString();

                // Example: parent P and element E give "REF:P_E", which is attached to the
                // parent's real data ID "P".
                var assetDataId = ElementReferencePrefix + encodedParentIds + $"{ElementReferenceSeparator}{afElement.ID}";

                if (IsLoopInBranch(branchPath))
                {
                    Log.DebugFormat("Found a loop at AF Path '{0}', not proceeding further down this branch.",
                        parent.GetPath() + "//" + afElement.Name);
                    continue;
                }

                // Add this asset 
                AddDuplicatedElement(afDatabase, afElement, assetDataId, encodedParentIds, piPointTracker, ref success);

                AddDuplicateChildrenOfReferencedElement(afDatabase, afElement, assetDataId, branchPath,
                    piPointTracker, ref success);
            }

            return success;
        }

        /// <summary>
        /// A branch that lists any ID twice is a cycle. Example: [A, B, A] has 3 entries but only 2
        /// distinct ones, so it returns true.
        /// </summary>
        internal static bool IsLoopInBranch(List<string> branchPath)
        {
            // When a Telneria Analysis fetches the full AF hierarchy, including all
            // indefinite element reference branches, we instead construct
            // a finite subset based on elements with unique paths.
            // The HashSet doesn't allow double entries.
            return branchPath.Count != branchPath.ToHashSet().Count;
        }

        /// <summary>
        /// Copies each child beneath the copied parent by appending its GUID. Example: copy
        /// "REF:P_E" with child C gives "REF:P_E_C". The branch path grows with each level, so a
        /// child already on the path stops that branch.
        /// </summary>
        private void AddDuplicateChildrenOfReferencedElement(IAFDatabase afDatabase,
            IAFElement currentElement, string parentDataId, List<string> parentPath, Action<IPIPoint> piPointTracker, ref bool success)
        {
#pragma warning disable CS0618
            var children = currentElement.Elements;

            for (var i = 0; i < children.Count; ++i)
            {
                var child = children.ElementAt(i);
                var assetDataId = $"{parentDataId}{ElementReferenceSeparator}{child.ID}";
                var branchPath = parentPath.Concat(new List<string>() {child.ID.ToString()}).ToList();

                if (IsLoopInBranch(branchPath))
                {
                    Log.DebugFormat("Found a loop at AF Path '{0}', not proceeding further down this branch.",
                        currentElement.GetPath() + "//" + child.Name);
                    continue;
                }

                // Add this asset 
                AddDuplicatedElement(afDatabase, child, assetDataId, parentDataId, piPointTracker, ref success);

                AddDuplicateChildrenOfReferencedElement(afDatabase, child, assetDataId, branchPath, piPointTracker, ref success);
            }
#pragma warning restore CS0618
        }

        /// <summary>
        /// Puts a copy of the element with only its name, description, categories, the reference
        /// flag and security, then its signals, its relationship to parentDataId, and its attribute
        /// relationships. The signal prefix is childDataId up to and including the last '_', the
        /// same cut SyncAttributeRelationships makes, so signal IDs and relationship IDs agree.
        /// </summary>
        private void AddDuplicatedElement(IAFDatabase afDatabase, IAFElement currentElement, string childDataId, string parentDataId, Action<IPIPoint> piPointTracker, ref bool success)
        {
            var assetInput = new PutAssetInputV1()
            {
                Name = currentElement.Name,
                DataId = childDataId
            };

            if (currentElement.Description != null)
            {
                assetInput.Description = currentElement.Description;
            }

            assetInput.Properties = new List<ScalarPropertyV1>();
            AFUtilities.SetCategories(assetInput, currentElement);
            // Let the client know this is an AF Element Reference copy that isn't the parent copy
            assetInput.Properties.Add(new ScalarPropertyV1
            {
                Name = "AF Element Reference", Value = true
            });

            if (AFElementsSecurity)
            {
                AFSecurityUtilities.SetAssetSecurityAttributes(assetInput, currentElement.Security, AFWorldMapping);
            }
            else
            {
                assetInput.SecurityString = Constants.SECURITY_STRING_NOT_USED;
            }

            TryPutOrFlush(() => ConnectionService.PutAsset(assetInput), afDatabase, ref success);

            // Example: "REF:P_E_C" gives prefix "REF:P_E_", so attribute A is sent as
            // "REF:P_E_C/A".
            SyncAttributeSignals(afDatabase, currentElement, currentElement.Attributes, "", ref success, piPointTracker,
                true,
                childDataId.Substring(0, childDataId.LastIndexOf(ElementReferenceSeparator) + 1));

            // Sync the element relationships for every element
            var treeInput = new AssetTreeSingleInputV1 { };

            treeInput.ParentDataId = parentDataId;
            treeInput.ChildDataId = childDataId;

            TryPutOrFlush(() => ConnectionService.PutRelationship(treeInput), afDatabase, ref success);
            SyncAttributeRelationships(afDatabase, currentElement, currentElement.Attributes, childDataId, ref success,
                true);
        }

        /// <summary>
        /// Returns every ancestor reachable through primary and referencing parents, recursing into
        /// each parent whose ID is not yet in lowerDataIds. A root returns an empty list. The
        /// result can name the same element more than once when it is reached along several paths;
        /// ProcessChangedElements deduplicates by ID.
        /// </summary>
        public List<IAFElement> GetParentsUpHierarchy(IAFElement afElement, List<string> lowerDataIds)
        {
            var referenceElements = new List<IAFElement>();
            if (afElement.IsRoot)
            {
                return referenceElements;
            }
#pragma warning disable CS0618
            _ = afElement.Parent;
#pragma warning restore CS0618
            var parents = new List<IAFElement>();
            var index = 0;
            var resultCount = 1;
            while (index < resultCount)
            {
                // There is no "non-deprecated" way to access the parents. Additionally, we need to use 
                // this function to be able to index even when the user has the `See Only` permission.
                var novelParents =
                    afElement.GetAllParents(index, MaxNumberOfParentsToFetch, out resultCount);

                if (novelParents.Count == 0 && index < resultCount)
                {
                    Log.WarnFormat(
                        "{0}: While retrieving the parents of AF Element {1} the AF SDK reported the existence of {2} parents but only returned {3} of them, so the remaining ones will be ignored. This might be caused by a lack of permissions to access the parents.",
                        PiSystem.Name, afElement.ID, resultCount, index);
                    break; // infinite loop otherwise
                }

                parents.AddRange(novelParents);
                index += novelParents.Count;
            }
            referenceElements.AddRange(parents);
            // Recording the ID before recursing stops cycles and avoids walking a shared ancestor
            // twice.
            foreach (var parent in parents)
            {
                if (!lowerDataIds.Contains(parent.ID.ToString()))
                {
                    lowerDataIds.Add(parent.ID.ToString());
                    referenceElements.AddRange(GetParentsUpHierarchy(parent, lowerDataIds));
                }
            }

            return referenceElements;
        }

        /// <summary>
        /// True only when the ID contains the reference prefix and the regex finds at least two
        /// GUID-shaped matches. Example: "REF:P_E/A" matches and returns true, while "E/A" lacks
        /// the prefix and returns false. The regex is built on every call.
        /// </summary>
        public static bool IsElementReferenceDataId(string dataId)
        {
            var regex = new Regex(
                @"(\w{8}-(\w{4}-){3}\w{12})"); // Splits into N groups for the GUID parts separated by N-1 interstitial strings (not defined as groups). If there are at least 2 GUIDs we have an ER
            return dataId.Contains(ElementReferencePrefix) && regex.Matches(dataId).Count > 1;
        }

        /// <summary>
        /// Keeps the text after the last separator. Example: "REF:P_E_C/A" gives "C/A".
        /// </summary>
        public static string GetOriginalDataIdFromPrefixed(string dataId)
        {
            return dataId.Substring(dataId.LastIndexOf(ElementReferenceSeparator) + 1);
        }

        /// <summary>
        /// Keeps everything up to and including the last separator. Example: "REF:P_E_C" gives
        /// "REF:P_E_". An ID without '_' gives an empty prefix, because LastIndexOf returns -1.
        /// </summary>
        public static string GetDataIdPrefixFromParentOfAttribute(string parentDataId)
        {
            return parentDataId.Substring(0, parentDataId.LastIndexOf(ElementReferenceSeparator) + 1);
        }

        /// <summary>
        /// Per-element callback shared by the asset and relationship passes and by both iteration
        /// strategies.
        /// </summary>
        private delegate void ElementActionFn(IAFElement afElement);

        /// <summary>
        /// The explicit interface members forward to the base class members of the same names.
        /// </summary>
        string IDatasourceConnectionV2.DatasourceClass => DatasourceClass;

        string IDatasourceConnectionV2.DatasourceName => DatasourceName;

        string IDatasourceConnectionV2.DatasourceId => DatasourceId;

        bool IDatasourceConnectionV2.Monitor()
        {
            return Monitor();
        }
    }
}
