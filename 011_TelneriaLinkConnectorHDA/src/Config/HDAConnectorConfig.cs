using System;
using System.Collections.Generic;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Telneria.Link.Connector.HDA.Wrapper.Instrumentation;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.HDA.Config
{
    public enum FilterType
    {
        Include,
        Exclude
    }

    /// <summary>
    /// One filter rule over browse paths, with Glob as the pattern. Type is saved by name rather
    /// than number, so reordering FilterType does not change the meaning of saved files.
    /// </summary>
    public class Filter
    {
        public Filter()
        {
        }

        public Filter(string glob, FilterType type, bool enabled)
        {
            Glob = glob;
            Type = type;
            Enabled = enabled;
        }

        public string Glob { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public FilterType Type { get; set; }
        public bool Enabled { get; set; }
    }

    public class HDAConnectorConfigV2 : ConfigObject
    {
        public List<HDAServerConfigV2> Servers { get; set; }

        public HDAConnectorConfigV2()
        {
            Servers = new List<HDAServerConfigV2>();
        }
    }

    public class HDAConnectorConfigV1 : ConfigObject
    {
        public List<HDAServerConfigV1> Servers { get; set; }

        public HDAConnectorConfigV1()
        {
            Servers = new List<HDAServerConfigV1>();
        }
    }

    public class HDAConnectorConfigV4 : ConnectorConfig<HDAServerConfigV3>
    {
    }

    /// <summary>
    /// The first configuration version that matches the required ConnectorConfig interface.
    /// </summary>
    public class HDAConnectorConfigV3 : ConnectorConfig<HDAServerConfigV3>
    {
    }

    /// <summary>
    /// Current connection schema, used by both V3 and V4 of the connector config. Defaults set here
    /// apply to any property missing from a loaded file.
    /// </summary>
    public class HDAServerConfigV3 : PullDatasourceConnectionConfig
    {
        public string URL { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool ArchivingEnabled { get; set; } = true;
        /// <summary>
        /// Detect a pattern that is common in some HDA server products, where the sub-folders of
        /// the hierarchy are actually OPC servers themselves, and a web of additional OPC-HDA
        /// connections are required to reach Items. Currently needed for Matrikon OPC servers,
        /// but will likely be useful for other products. When we are browsing the hierarchy through
        /// the main connection, we need to *stop* and refer to the sub-server.
        /// </summary>
        public bool BuildTree { get; set; } = true;
        public List<Filter> Filters { get; set; }

        public int RetryAttemptsOnError { get; set; }
        /// <summary>
        /// Written in the friendly duration format that TimeInterval.ParseFriendlyDuration reads,
        /// like "60m" elsewhere.
        /// </summary>
        public string RetryDelayOnError { get; set; } = "0.1s";
        public string RecycleConnectionEvery { get; set; }
        /// <summary>
        /// A null setting returns null instead of a duration, leaving the choice of behavior to the
        /// caller.
        /// </summary>
        public TimeSpan? GetRecycleConnectionEveryAsTimeSpan()
        {
            if (RecycleConnectionEvery == null)
                return null;
            return TimeInterval.ParseFriendlyDuration(RecycleConnectionEvery);
        }

        public InstrumentationSettings Instrumentation { get; set; }
        public string SimulationFile { get; set; }
        public string OpcApiCallTimeout { get; set; }
        public TimeSpan? GetOpcApiCallTimeoutAsTimeSpan()
        {
            if (OpcApiCallTimeout == null)
                return null;
            return TimeInterval.ParseFriendlyDuration(OpcApiCallTimeout);
        }

        public string HistorianQualityFilter { get; set; }

        public HDAServerConfigV3()
        {
            Instrumentation = new InstrumentationSettings();
            Filters = new List<Filter>();
            // Null means no quality filter was chosen. Initialize sets "NoData" for DeltaV entries
            // whose request limit is still unset.
            HistorianQualityFilter = null;
            // Initialize replaces any value of zero or less with a per-connector limit, so zero
            // means "unset".
            MaxConcurrentRequests = 0; // Special case to use the hardcoded per-connector implementation defaults
        }

        public string ResolvePassword()
        {
            // The saved value goes through SecretsHelper instead of being used directly, so the
            // stored form may be a reference to a secret.
            return SecretsHelper.ResolveSecret(Password);
        }
    }

    /// <summary>
    /// The second configuration version. Migrated forward to the first migratable version when
    /// the ConfigObject that has been parsed matches this of this one.
    /// </summary>
    public class HDAServerConfigV2
    {
        private int retryAttemptsOnError = 0;

        public HDAServerConfigV2()
        {
            // Instantiate objects here
            Instrumentation = new InstrumentationSettings();
            Filters = new List<Filter>();
        }

        private bool indexingEnabled = true;
        private bool archivingEnabled = true;
        private string retryDelayOnError = "0.1s";

        public string Name { get; set; }
        public string URL { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Stored as a Guid. The V2 -&gt; V3 migration converts it to a string Id.
        /// </summary>
        public Guid ID { get; set; }
        public bool Enabled { get; set; }
        public List<Filter> Filters { get; set; }
        public int MaxConcurrentRequests { get; set; }
        /// <summary>
        /// Becomes Indexing.OnStartupAndConfigChange in V3. It defaults to true when absent from
        /// the file.
        /// </summary>
        public bool IndexingEnabled
        {
            get
            {
                return indexingEnabled;
            }
            set
            {
                indexingEnabled = value;
            }
        }
        public bool ArchivingEnabled
        {
            get
            {
                return archivingEnabled;
            }
            set
            {
                archivingEnabled = value;
            }
        }
        public int RetryAttemptsOnError
        {
            get
            {
                return retryAttemptsOnError;
            }
            set
            {
                retryAttemptsOnError = value;
            }
        }
        public string RetryDelayOnError
        {
            get
            {
                return retryDelayOnError;
            }
            set
            {
                retryDelayOnError = value;
            }
        }
        public string RecycleConnectionEvery { get; set; }
        public TimeSpan? GetRecycleConnectionEveryAsTimeSpan()
        {
            if (RecycleConnectionEvery == null)
                return null;
            return TimeInterval.ParseFriendlyDuration(RecycleConnectionEvery);
        }
        public InstrumentationSettings Instrumentation { get; set; }
        public string SimulationFile { get; set; }
        public string OpcApiCallTimeout { get; set; }
        public TimeSpan? GetOpcApiCallTimeoutAsTimeSpan()
        {
            if (OpcApiCallTimeout == null)
                return null;
            return TimeInterval.ParseFriendlyDuration(OpcApiCallTimeout);
        }
        public List<PropertyTransformer.Spec> Transforms { get; set; }
    }
    /// <summary>
    /// The first configuration version. Migrated forward to the second version when
    /// the ConfigObject that has been parsed matches this of this one.
    /// </summary>
    public class HDAServerConfigV1
    {
        public HDAServerConfigV1()
        {
            // Instantiate objects here
            Instrumentation = new InstrumentationSettings();
        }
        public string Name { get; set; }
        public string URL { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public Guid ID { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// A single glob. Migration to V2 turns it into one enabled Include filter, and null yields
        /// no filter.
        /// </summary>
        public string FilterGlob { get; set; }
        public InstrumentationSettings Instrumentation { get; set; }
        public string SimulationFile { get; set; }
    }
}
