using System;
using System.IO;
using DasServer;
using Xunit;

namespace DAS.Tests
{
    /// <summary>
    /// Starts the DAS stand-in once for the test run, on loopback ports: HTTP 34381 (locator and time series),
    /// OData on the HTTP port, net.tcp 34383 (locator) and 34384 (time series), serving data/das.json.
    /// </summary>
    public class DasFixture : IDisposable
    {
        public DasHost Host { get; }
        public static string DataDir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        public static string HttpConfig => Path.Combine(DataDir, "das-http.config");
        public static string TcpConfig => Path.Combine(DataDir, "das-tcp.config");
        public static string DownConfig => Path.Combine(DataDir, "das-down.config");

        public DasFixture()
        {
            Host = DasHost.Start(Path.Combine(DataDir, "das.json"), 34381, 34383);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    [CollectionDefinition("das")]
    public class DasCollection : ICollectionFixture<DasFixture>
    {
    }
}
