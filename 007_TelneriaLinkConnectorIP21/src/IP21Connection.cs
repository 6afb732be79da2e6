using Telneria.Link.Connector.IP21.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Telneria.Link.Connector.IP21
{
    public class IP21Connection : ISignalPullDatasourceConnection
    {
        private IDatasourceConnectionServiceV2 connectionService;
        private readonly IP21ConnectionConfigV1 connectionConfig;
        private readonly IP21Connector connector;
        private IP21QueryMethod queryMethod;
        private readonly BatchSizeHelper signalsBatchSizeHelper;
        private ISignalsApi signalsApi;

        #region Properties
        public string DatasourceClass { get { return "AspenTech IP21"; } }
        public string DatasourceName => connectionConfig.Name;
        public string DatasourceId => connectionConfig.Id;

        public IndexingDatasourceConnectionConfig Configuration { get { return this.connectionConfig; } }
        public int? MaxConcurrentRequests { get { return this.connectionConfig.MaxConcurrentRequests; } }

        public int? MaxResultsPerRequest { get { return this.connectionConfig.MaxResultsPerRequest; } }

        public int? MaxIndexingPageSize { get { return this.connectionConfig.MaxIndexingPageSize; } }
        #endregion

        #region Constructor
        public IP21Connection(IP21Connector connector, IP21ConnectionConfigV1 connectionConfig)
        {
            this.connector = connector;
            this.connectionConfig = connectionConfig;

            // reload the filter from config
            if (this.connectionConfig.HistorianQualityFilter != null)
            {
                // The filter is '|'-separated and each entry is trimmed. With no filter configured
                // the array stays empty, which keeps every sample good.
                this.historianQualityFilter = this.connectionConfig.HistorianQualityFilter.Split('|').Select(f => f.Trim()).ToArray();
            }
            // create a limit to the number of rows we read at one time so we can refresh the node manager with how much progress we have made
            signalsBatchSizeHelper = MaxIndexingPageSize != null ? new BatchSizeHelper(100, MaxIndexingPageSize.Value, TimeSpan.FromSeconds(10)) : new BatchSizeHelper(100, TimeSpan.FromSeconds(10));
        }

        private string[] historianQualityFilter = new string[] { };
        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;
            this.signalsApi = this.connectionService.AgentService.ApiProvider.CreateSignalsApi();

            // As the very last part of initialization, if the config says this datasource should be enabled, then tell
            // the datasource service to do its enable logic
            if (Configuration.Enabled)
                this.connectionService.Enable();
        }

		public void Destroy()
		{
            // Disconnect from the data source
            this.Disconnect();
        }
        #endregion

        #region Connection Management
        public void Connect()
        {
            this.connectionService.ConnectionState = ConnectionState.Initializing;

            var queryTimeout = TimeSpan.FromSeconds(connector.ConnectorConfig.QueryTimeoutInSeconds);

            // create query method
            if (connector.ConnectorConfig.QueryMethod == Config.IP21QueryMethod.ado)
                this.queryMethod = new IP21QueryMethodAdoNet(connectionConfig.HostName, connectionConfig.Port, connectionConfig.Username, connectionConfig.ResolvePassword(), this.connectionService, queryTimeout);
            else
                this.queryMethod = new IP21QueryMethodSqlPlusX(connectionConfig.HostName, connectionConfig.Port.ToString(), this.connectionService, queryTimeout);

            // connect
            try
            {
                this.queryMethod.Connect();
            }
            catch (Exception ex)
            {
                this.connectionService.ConnectionStatusMessage = "Error connecting to " + this.connectionConfig.HostName + " - " + ex.ToExceptionMessage();
                this.connectionService.Log.ErrorFormat("Error connecting to {0}:\n{1}", connectionConfig.HostName, ex);
                this.connectionService.ConnectionState = ConnectionState.Disconnected;
                return;
            }
            
            // try to get what version IP21 is running
            string ip21Version;
            // Any error from the version query leaves the connection disconnected with its reason.
            try
            {
                ip21Version = GetIP21Version();
            } 
            catch (Exception ex)
            {
                this.connectionService.ConnectionStatusMessage = "Error retrieving version for " + this.connectionConfig.HostName + " - " + ex.ToExceptionMessage();
                this.connectionService.Log.ErrorFormat("Error connecting to and retrieving version for {0}: {1}", connectionConfig.HostName, ex.Message);
                this.connectionService.ConnectionState = ConnectionState.Disconnected;
                return;
            }
            this.connectionService.Log.InfoFormat("IP21 server version: {0}", ip21Version);

            // mark the server as connected
            this.connectionService.ConnectionState = ConnectionState.Connected;
        }

        private string GetIP21Version()
        {
            var sqlPlus = "SELECT VERSION(0) FROM PE_DESCRIPTION";
            return executeQuery(sqlPlus, 1)[0][0].ToString();
        }

        /// <summary>
        /// Uses a cheap version query as a liveness probe and records the failure reason in the
        /// status message.
        /// </summary>
        private bool IsConnected()
        {
            try
            {
                GetIP21Version();
            }
            catch (Exception ex)
            {
                this.connectionService.ConnectionStatusMessage = "Could not get IP21Version from server - " + ex.ToExceptionMessage();
                return false;
            }
            return true;
        }

        public bool Monitor()
        {
            return this.IsConnected();
        }

        public void Disconnect()
        {
            // shut down query method
            if (this.queryMethod != null)
            {
                this.queryMethod.Disconnect();
                this.queryMethod = null;
            }
            this.connectionService.ConnectionState = ConnectionState.Disconnected;
        }

        private static void addProperty(List<ScalarPropertyV1> properties, string name, object value)
        {
            // Null values and values whose text is empty are not added as properties.
            if (value == null) return;

            if (value.ToString() == string.Empty) return;

            properties.Add(new ScalarPropertyV1()
            {
                Name = name,
                Value = value
            });
        }
        #endregion

        #region Indexing and Fetching

        public void Index(SyncMode syncMode)
        {
            // Get Table Names from the IP_TAGSBRANCH table
            var sqlPlus = "SELECT PE_BRANCH FROM IP_TagsBranch";
            bool saveConfig = false;
            // Loop over all the tables from TAGSBRANCH
            foreach (System.Collections.Specialized.OrderedDictionary tableRow in executeQuery(sqlPlus, 100000))
            {
                string tableDef = Convert.ToString(tableRow["PE_BRANCH"]);
                connectionService.Log.DebugFormat("Processing PE_BRANCH entry '{0}'", tableDef);

                // Index signals
                IndexSignals(tableDef, ref saveConfig);
            }

            if (saveConfig)
                this.SaveConfig();
        }

        private void IndexSignals(string tableDef, ref bool saveConfig)
        {
            string lastPrimaryId = null;

            // Get the map definition for tableDef. Join names field maps together.
            var sqlPlus = "SELECT NAME, NAME->MAP_DefinitionRecord as TTABLE, NAME->MAP_TimeStamp AS TTIME, NAME->MAP_Status AS TQUALITY, NAME->MAP_HistoryValue AS TVALUE, NAME->MAP_Units AS UNITS, NAME->MAP_Type AS TYPE, NAME->MAP_Description AS DESCRIPTION FROM ALL_RECORDS WHERE TTABLE = '" + tableDef.Replace("'", "''") + "' AND DEFINITION = 'AtMapDef' AND NAME->USABLE = '1';";
            var fieldMaps = new List<FieldMap>();
            bool foundMap = false;
            // Loop over all the maps to setup the field mappings
            foreach (System.Collections.Specialized.OrderedDictionary mapRow in executeQuery(sqlPlus, 100000))
            {
                foundMap = true;

                // create and fill a new FieldMap from the query results
                var fieldMap = new FieldMap();

                // ensure ConnectionConfig fieldMaps is not null
                if (connectionConfig.FieldMaps == null)
                {
                    connectionConfig.FieldMaps = new List<IP21FieldMapConfig>();
                    saveConfig = true;
                }
                
                var mapName = Convert.ToString(mapRow["NAME"]);
                var tableName = Convert.ToString(mapRow["TTABLE"]);
                connectionService.Log.DebugFormat("Processing map '{0}'", mapName);

                // look in connectionConfig for field map, create and add new if missing
                IP21FieldMapConfig fieldMapConfig = connectionConfig.FieldMaps.Find(fm => fm.Map == mapName);
                if (fieldMapConfig == null)
                {
                    // We are making this field map config for the first time

                    fieldMapConfig = new IP21FieldMapConfig();
                    fieldMapConfig.Map = mapName;

                    // When this table already has a map, the new map gets a name suffix so that
                    // signals from different maps do not collide. A map name without a dot is
                    // added disabled.
                    if (connectionConfig.FieldMaps.Find(fm => fm.Table == tableName) != null)
                    {
                        // We already have field maps for this table, but the map in question was newly part of the table.
                        string[] mapPieces = mapName.Split('.');
                        if (mapPieces.Length > 1)
                        {
                            // If it has something after the period, we use that for the tag format
                            fieldMapConfig.TagFormat = "${name}." + mapPieces[1];
                            fieldMapConfig.Enabled = true;
                        }
                        else
                        {
                            // Otherwise we just use the map name
                            fieldMapConfig.TagFormat = "${name}." + mapName;
                            fieldMapConfig.Enabled = false;
                        }
                    }
                    else
                    {
                        // This is a pretty typical scenario with only one field map for the table
                        fieldMapConfig.TagFormat = "${name}";
                        fieldMapConfig.Enabled = true;
                    }

                    connectionService.Log.DebugFormat("{0} FieldMapConfig added for table '{1}' with TagFormat '{2}' with Enabled = {3}", fieldMapConfig.Map, tableName, fieldMapConfig.TagFormat, fieldMapConfig.Enabled);
                    connectionConfig.FieldMaps.Add(fieldMapConfig);
                    saveConfig = true;
                }

                // Make sure the field map is pointed at the correct table. This should only come into play if we are
                //  reading a config file from the old schema version 1, since those map defs did not have table defs
                if (fieldMapConfig.Table != tableName)
                {
                    fieldMapConfig.Table = tableName;
                    saveConfig = true;
                }

                fieldMap.Config = fieldMapConfig;
                fieldMap.Table = tableName;
                fieldMap.Timestamp = Convert.ToString(mapRow["TTIME"]);
                fieldMap.Quality = Convert.ToString(mapRow["TQUALITY"]);
                fieldMap.Value = Convert.ToString(mapRow["TVALUE"]);
                fieldMap.Units = Convert.ToString(mapRow["UNITS"]);
                fieldMap.Type = Convert.ToString(mapRow["TYPE"]);
                fieldMap.Description = Convert.ToString(mapRow["DESCRIPTION"]);

                this.connectionService.Log.DebugFormat("{0} Table is '{1}'", mapName, fieldMap.Table);
                this.connectionService.Log.DebugFormat("{0} Timestamp is '{1}'", mapName, fieldMap.Timestamp);
                this.connectionService.Log.DebugFormat("{0} Quality is '{1}'", mapName, fieldMap.Quality);
                this.connectionService.Log.DebugFormat("{0} Value is '{1}'", mapName, fieldMap.Value);
                this.connectionService.Log.DebugFormat("{0} Units is '{1}'", mapName, fieldMap.Units);
                this.connectionService.Log.DebugFormat("{0} Type is '{1}'", mapName, fieldMap.Type);
                this.connectionService.Log.DebugFormat("{0} Description is '{1}'", mapName, fieldMap.Description);
                this.connectionService.Log.DebugFormat("{0} TagFormat is '{1}'", mapName, fieldMap.Config.TagFormat);
                this.connectionService.Log.DebugFormat("{0} TypeOverride is '{1}'", mapName, fieldMap.Config.TypeOverride);
                this.connectionService.Log.DebugFormat("{0} Enabled is '{1}'", mapName, fieldMap.Config.Enabled);

                fieldMaps.Add(fieldMap);
            }

            // A branch without a usable map definition is logged and skipped, and indexing goes on
            // with the next branch.
            if (!foundMap)
            {
                connectionService.Log.ErrorFormat("Could not find map definition for table '{0}' using SQLplus:\n{1}", tableDef, sqlPlus);
                return;
            }

            // Get first row of TABLE for unique fields.
            // There is no way to determine the keys on this table or the proper sort direction.
            // Also the FieldList grouping can be different than the actual table fields.
            // PrimaryKeys must be unique to the table, so we can't do pagination over multiple rows (ie sort by quality and sort by timestamp).
            // Instead we are using the RECID.
            sqlPlus = "SELECT * FROM " + qualifyTable(tableDef);
            var firstRow = executeQuery(sqlPlus, 1);
            string[] fieldNames = null;
            if (firstRow.Count > 0)
            {
                // Column names come from one sample row and are quoted. NAME is widened to 256 so
                // long tag names are not truncated. An empty table leaves fieldNames null and
                // nothing is indexed.
                fieldNames = firstRow[0].Keys.Cast<string>().Select(f => f.ToUpper() == "NAME" ? "\"" + f + "\" WIDTH 256" : "\"" + f + "\"").ToArray();
            }

            // We use paging to query the maximum number of rows we can without running out
            // of memory or hitting a timeout with the read of the table
            while (fieldNames != null)
            {
                string pagingClause = "";
                if (lastPrimaryId != null)
                    pagingClause = "WHERE " + RECID  + " > " + lastPrimaryId;
                // Paging is by RECID ascending, with "WHERE RECID > last" from the second page on.
                // A batch of 100 with 250 rows gives pages of 100, 100 and 50, and the short last
                // page ends the loop.
                sqlPlus = "SELECT " + RECID + ", " + String.Join(", ", fieldNames) + " FROM " + qualifyTable(tableDef) + " " + pagingClause + " ORDER BY " + RECID + " ASC";

                int signalsBatchSize = this.signalsBatchSizeHelper.BatchSize;
                // Timing each page lets the helper adjust the next batch size to the time target
                // set in the constructor.
                this.signalsBatchSizeHelper.Start();
                var historyRows = executeQuery(sqlPlus, signalsBatchSize);
                this.signalsBatchSizeHelper.Stop(historyRows.Count);

                // Make indexed signals from each fieldmap discovered in the last index
                foreach (System.Collections.Specialized.OrderedDictionary row in historyRows)
                {
                    foreach (var fieldMap in fieldMaps)
                    {
                        if (!fieldMap.Config.Enabled)
                            continue; // skip

                        // Create the signal
                        SignalWithIdInputV1 signal = signalFromRowAndFieldMap(row, fieldMap);

                        this.connectionService.PutSignal(signal);
                    }

                    // RECID of the last row read becomes the paging cursor, whether or not any
                    // field map is enabled.
                    lastPrimaryId = Convert.ToString(row[RECID]);
                }

                // determine if this was the last request we need to make
                if (historyRows.Count < signalsBatchSize)
                    break;
            }
        }

        internal static SignalWithIdInputV1 signalFromRowAndFieldMap(OrderedDictionary row, FieldMap fieldMap)
        {
            var name = Convert.ToString(row["NAME"]);

            // Create signal to eventually PUT to indexer
            var signal = new SignalWithIdInputV1();
            signal.AdditionalProperties = new List<ScalarPropertyV1>();

            // The DataId is everything GetSamples needs to query the historian later without the
            // index, so its format must stay in step with DecodeDataId.
            signal.DataId = FieldMap.EncodeDataId(fieldMap, name);
            signal.Name = fieldMap.Config.TagFormat.Replace("${name}", name);

            // Add additional properties to signal, based on what data we were able to find
            if (!String.IsNullOrWhiteSpace(fieldMap.Description))
                signal.Description = Convert.ToString(row[fieldMap.Description]);

            if (!String.IsNullOrWhiteSpace(fieldMap.Units))
                signal.ValueUnitOfMeasure = Convert.ToString(row[fieldMap.Units]);

            // Default Interpolation method
            signal.InterpolationMethod = "linear";
            string tagType = null;
            if(!String.IsNullOrWhiteSpace(fieldMap.Type))
                tagType = Convert.ToString(row[fieldMap.Type]);

            // A configured TypeOverride wins over the type read from the historian.
            if (!String.IsNullOrWhiteSpace(fieldMap.Config.TypeOverride))
                tagType = fieldMap.Config.TypeOverride;

            if (tagType != null)
            {
                addProperty(signal.AdditionalProperties, "Tag Type", tagType);

                // Any known type other than "Analog" is published as a string signal with step
                // interpolation. GetSamples recognises string signals by this "string" unit.
                if (tagType != "Analog")
                {
                    signal.ValueUnitOfMeasure = "string";
                    signal.InterpolationMethod = "step";
                }
            }

            // This column is annoying because its value is either missing or empty sometimes and type 'Stepped' other times,
            //  which only needs to be used to override, not just overwrite
            try
            {
                // IP_STEPPED, when present, sets the interpolation method last and overrides both
                // the default and the type rule. A missing column (the row map gives null for it)
                // leaves the earlier choice standing.
                if (row.Contains("IP_STEPPED"))
                    signal.InterpolationMethod = Convert.ToString(row["IP_STEPPED"]) == "Stepped" ? "step" : "linear";
            }
            catch
            {
                // nothing
            }

            return signal;
        }

        internal static TimeInstant keyFromRow(OrderedDictionary row)
        {
            return new TimeInstant(Convert.ToDateTime(row[0]));
        }

        internal static Sample sampleFromRow(OrderedDictionary row, FieldMap fieldMap, bool isStringSignal, string[] historianQualityFilter)
        {
            TimeInstant key = keyFromRow(row);

            // assume good quality unless possibly changed below
            bool goodQuality = true;

            // only check for bad quality if this tag has a quality field
            if (fieldMap.Quality != null)
            {
                // get field @ 2, which is quality, and compare to qualityFilter
                var qualityString = Convert.ToString(row[2]);
                // A quality that matches a filter entry exactly marks the sample bad. Its value
                // stays null while its timestamp is kept.
                if (historianQualityFilter.Contains(qualityString))
                {
                    goodQuality = false;
                }
            }

            // Default to null, which represents non-valid value
            var sample = new Sample();
            sample.Key = key;
            if (goodQuality)
            {
                if (isStringSignal)
                {
                    sample.Value = Convert.ToString(row[1]);
                }
                else
                {
                    try
                    {
                        // get field @ 1, which is value, and cast to double
                        sample.Value = Convert.ToDouble(row[1]);
                    }
                    catch (Exception)
                    {
                        sample.Value = null;
                    }
                }
            }
            return sample;
        }

        // qualify field name if needed
        internal static string qualifyField(string name)
        {
            // Names that already contain a quote are passed through unchanged and are assumed to
            // be quoted already.
            if (!name.Contains("\""))
                return "\"" + name + "\"";
            return name;
        }
        // surround name with quotes and escape any existing quotes
        internal static string qualifyTable(string name)
        {
            // Embedded double quotes are doubled, so the whole name stays one quoted identifier.
            string escapedTableName = name.Replace("\"", "\"\"");
            return "\"" + escapedTableName + "\"";
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            TimeInstant lastKey = new TimeInstant(0);
            FieldMap fieldMap = FieldMap.DecodeDataId(parameters.DataId);

            bool isStringSignal = parameters.ValueUom == "string";

            var sampleLimit = parameters.SampleLimit;

            // The boundaries are rounded outward to whole units of 1000000, so the query range
            // never falls inside the requested one.
            var startTime = parameters.StartTime.RoundDown(1000000);
            var endTime = parameters.EndTime.RoundUp(1000000);

            var extendedStartTime = parameters.ExpandedStartTime.RoundDown(1000000).ToDateTimeRoundDownTo100ns();
            var extendedEndTime = parameters.ExpandedEndTime.RoundUp(1000000).ToDateTimeRoundUpTo100ns();

            List<string> requestedFields = new List<string>();
            // time field
            requestedFields.Add("ISO8601(" + qualifyField(fieldMap.Timestamp) + ")");
            // value field with some width
            requestedFields.Add(qualifyField(fieldMap.Value) + " WIDTH 256");
            if (fieldMap.Quality != null)
            {
                // quality field with no explicit width
                requestedFields.Add(qualifyField(fieldMap.Quality) ?? "");
            }
            var fieldsToRequest = string.Join(", ", requestedFields);

            var sqlPlus = "SELECT " + fieldsToRequest + " FROM " + qualifyTable(fieldMap.Name) +
                    " WHERE " + qualifyField(fieldMap.Timestamp) + " BETWEEN '" +
                    // query earlier to get last value before start
                    extendedStartTime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "' AND '" + startTime.ToDateTimeRoundDownTo100ns().ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "'";

            // One row, in descending order, at or before the start: the last value before the
            // range, used for interpolation at the left edge.
            var queryResults = executeQuery(sqlPlus, 1, fieldMap.Timestamp, false);
            if (queryResults.Count == 1)
            {
                yield return sampleFromRow(queryResults[0], fieldMap, isStringSignal, historianQualityFilter);
            }

            var stopwatch = new Stopwatch();
            
            while (true)
            {
                sqlPlus = "SELECT " + fieldsToRequest + " FROM " + qualifyTable(fieldMap.Name) +
                          " WHERE " + qualifyField(fieldMap.Timestamp) + " BETWEEN '" +
                          startTime.ToDateTimeRoundDownTo100ns().ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "' AND '" + endTime.ToDateTimeRoundUpTo100ns().ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "'";

                stopwatch.Restart();
                var mainResults = executeQuery(sqlPlus, sampleLimit, fieldMap.Timestamp, true);
                stopwatch.Stop();

                foreach (var row in mainResults)
                {
                    TimeInstant key = keyFromRow(row);

                    // remove duplicate keys from page boundaries
                    if (key.Timestamp != lastKey.Timestamp)
                    {
                        yield return sampleFromRow(row, fieldMap, isStringSignal, historianQualityFilter);
                        // The next page starts at the last timestamp yielded. A page whose rows
                        // all share one timestamp does not move startTime, and the same query is
                        // repeated.
                        startTime = key;
                        lastKey = key;
                    }
                }

                // determine if this was the last request we need to make
                if (mainResults.Count < sampleLimit) break;
            }

            sqlPlus = "SELECT " + fieldsToRequest + " FROM " + qualifyTable(fieldMap.Name) +
                    " WHERE " + qualifyField(fieldMap.Timestamp) + " BETWEEN '" +
                    // query later to get first value after end
                    endTime.ToDateTimeRoundUpTo100ns().ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "' AND '" + extendedEndTime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "'";
            // One row, in ascending order, at or after the end: the first value after the range.
            // It may repeat the last main-range row when that row lies exactly on the end time.
            var finalResults = executeQuery(sqlPlus, 1, fieldMap.Timestamp, true);
            if (finalResults.Count == 1)
            {
                yield return sampleFromRow(finalResults[0], fieldMap, isStringSignal, historianQualityFilter);
            }
        }
        #endregion
        
        #region Configuration
        public void SaveConfig()
        {
            this.connector.SaveConfig();
        }
        #endregion

        #region SQLPlus Execution
        private List<OrderedDictionary> executeQuery(string sqlPlusText, int limit)
        {
            return executeQuery(sqlPlusText, limit, null, false);
        }

        private List<OrderedDictionary> executeQuery(string sqlPlusText, int limit, string timestampField, bool ascendingOrder)
        {
            try
            {
                return this.queryMethod.Query(sqlPlusText, limit, timestampField, ascendingOrder);
            }
            catch
            {
                // Logs the failing query text, then rethrows the original exception unchanged.
                this.connectionService.Log.ErrorFormat("The subsequent exception on this thread occurred while executing the following SQLplus query (limit: {0}, timestampField: '{1}', ascendingOrder: {2})\n{3}", limit, timestampField, ascendingOrder, sqlPlusText);
                throw;
            }
        }
        #endregion

        // We use paging over the primary key, which in this case is RECID
        private static readonly string RECID = "RECID";

        #region types
        internal class FieldMap
        {
            public string Table; // null allowed
            public string Name;
            public string Timestamp;
            private string quality;  // null allowed
            public string Value;
            public string Units;   // null allowed
            public string Type;    // null allowed
            public string Description; // null allowed
            public string Quality
            {
                get
                {
                    return quality;
                }
                set
                {
                    // remove empty or whitespace strings that become the empty string ''
                    quality = String.IsNullOrWhiteSpace(value) ? null : value;
                }
            }
            public IP21FieldMapConfig Config;

            // Static method to encode what we need to record to a DataID
            public static string EncodeDataId(FieldMap fieldMap, string name)
            {
                // Fields are joined with "||": name, table, timestamp, quality, value. A missing
                // quality is written as the literal "null" so that the position count stays fixed.
                return String.Join("||", name, fieldMap.Table, fieldMap.Timestamp, String.IsNullOrWhiteSpace(fieldMap.Quality) ? "null" : fieldMap.Quality, fieldMap.Value);
            }

            // Static method to decode what we need from a DataID
            public static FieldMap DecodeDataId(string dataId)
            {
                // RemoveEmptyEntries drops empty fields, which shifts later positions. A DataId
                // with a single part is treated as the legacy format with the default IP_TREND
                // column names.
                var splitId = dataId.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                var fieldMap = new FieldMap();
                fieldMap.Name = splitId[0];
                if (splitId.Length == 1)
                {
                    //Is a legacy ID
                    fieldMap.Timestamp = "IP_TREND_TIME";
                    fieldMap.Quality = "IP_TREND_QLEVEL";
                    fieldMap.Value = "IP_TREND_VALUE";
                }
                else
                {
                    fieldMap.Table = splitId[1];
                    fieldMap.Timestamp = splitId[2];
                    fieldMap.Quality = splitId[3] == "null" ? null : splitId[3];
                    fieldMap.Value = splitId[4];
                } 
                return fieldMap;
            }
        }
        #endregion
    }
}
