/*
 * Sets up the WITSML tests: the static constructor points WITSML_STORE_DATA at the XML data file
 * beside the test assembly, and Use only makes sure that constructor has run. Config builds a
 * connection entry, Client builds the SOAP or ETP client that matches it, Stored wraps entries in
 * a connector config, and Samples builds sample requests. ConnectedConnection combines these into
 * a WITSMLConnection whose client is already connected and whose service records what it receives.
 */
using System;
using System.IO;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.Connector.WITSML.Clients;
using Telneria.Link.Connector.WITSML.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Tests.Shared.SdkHost;

namespace Telneria.Link.Connector.WITSML.Tests
{
    /// <summary>
    /// Points the WITSML store stand-in at this folder's data file: SOAP on :8100, ETP on :8101, ETP with gzip on :8102.
    /// </summary>
    public static class TestStore
    {
        public const string Soap = "http://localhost:8100/witsml/store";
        public const string Etp = "ws://localhost:8101/etp";
        public const string EtpGzip = "ws://localhost:8102/etp";

        static TestStore()
        {
            // CodeBase is a URI, so it is turned into a local path before the folder is taken.
            var dir = Path.GetDirectoryName(new Uri(typeof(TestStore).Assembly.CodeBase).LocalPath);
            Environment.SetEnvironmentVariable("WITSML_STORE_DATA", Path.Combine(dir, "witsml-test-store.xml"));
        }

        /// <summary>
        /// The body is empty: calling any member first runs the static constructor, so calling Use
        /// guarantees the environment variable is set.
        /// </summary>
        public static void Use()
        {
        }

        /// <summary>
        /// The name joins protocol, version and URI. The id is a new upper-case hyphenated GUID, so
        /// each entry is distinct, and both ETP timeouts are 10.
        /// </summary>
        public static WITSMLConnectionConfigV1 Config(string protocol, string version, string uri, bool assetTree = false) => new WITSMLConnectionConfigV1
        {
            Name = $"{protocol} {version} {uri}",
            Id = Guid.NewGuid().ToString("D").ToUpper(),
            ServerUri = uri,
            ProtocolVersion = protocol,
            WitsmlVersion = version,
            Enabled = true,
            BuildAssetTree = assetTree,
            EtpGetResourcesRequestTimeout = 10,
            EtpChannelRangeRequestTimeout = 10
        };

        /// <summary>The client the connector would build for this entry, as WITSMLConnector.maybeGetWitsmlClient does.</summary>
        public static IWitsmlClient Client(WITSMLConnectionConfigV1 config)
        {
            // SOAP gets WitsmlClient1411; any other protocol is treated as ETP, with
            // WitsmlClient200 for WITSML200 and WitsmlClient1411Etp for every other version.
            if (config.ProtocolVersion == "SOAP")
                return new WitsmlClient1411(new Wrapper.Wmls(new Energistics.DataAccess.WITSML141.WMLS.WMLS { Url = config.ServerUri }), config);
            var etp = new Wrapper.EtpClient(new Energistics.EtpClient(config.ServerUri, "WITSML.Tests", "1",
                Energistics.Security.Authorization.Basic("", "")), config.ServerUri);
            return config.WitsmlVersion == "WITSML200" ? (IWitsmlClient)new WitsmlClient200(etp, config) : new WitsmlClient1411Etp(etp, config);
        }

        public static WITSMLConnectorConfigV1 Stored(params WITSMLConnectionConfigV1[] connections)
        {
            var config = new WITSMLConnectorConfigV1();
            config.Connections.AddRange(connections);
            return config;
        }

        /// <summary>
        /// Start and end become TimeInstant timestamps, the limit defaults to 1000, and the cursor
        /// callback does nothing with what it receives.
        /// </summary>
        public static GetSamplesParameters Samples(string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(new TimeInstant(start).Timestamp).SetEndTime(new TimeInstant(end).Timestamp).SetSampleLimit(limit).Build();
            return new GetSamplesParameters(request, cursor => { });
        }

        /// <summary>
        /// A time without an offset is read as UTC, and the result is kept in UTC.
        /// </summary>
        public static DateTime Utc(string iso) => DateTime.Parse(iso, null, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
    }

    /// <summary>
    /// A connection started past the licence check: its client is connected by the test, and the connection
    /// service keeps what Index puts.
    /// </summary>
    public class ConnectedConnection : IDisposable
    {
        /// <summary>
        /// The client is connected before the connection is built on it, and Initialize hands the
        /// connection the recording service. Dispose disconnects the client and then destroys the
        /// connection.
        /// </summary>
        public ConnectedConnection(WITSMLConnectionConfigV1 config)
        {
            TestStore.Use();
            Config = config;
            Client = TestStore.Client(config);
            Client.Connect();
            Connection = new WITSMLConnection(new WITSMLConnector(), config, Client);
            Connection.Initialize(Service);
        }

        public WITSMLConnectionConfigV1 Config { get; }
        public IWitsmlClient Client { get; }
        public FakeConnectionService Service { get; } = new FakeConnectionService();
        public WITSMLConnection Connection { get; }

        public void Dispose()
        {
            Client.Disconnect();
            Connection.Destroy();
        }
    }
}
