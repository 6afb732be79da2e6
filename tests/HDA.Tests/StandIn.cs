using System;
using System.IO;
using Xunit;

namespace HDA.Tests
{
    /// <summary>Points the OPC stand-in at the test data file for as long as the result is not disposed.</summary>
    public static class StandIn
    {
        public static readonly string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "hda-test-servers.xml");

        public static IDisposable Data(string file = null)
        {
            Environment.SetEnvironmentVariable("OPCNETAPI_DATA_FILE", file ?? DataFile);
            return new Reset();
        }

        private class Reset : IDisposable
        {
            public void Dispose()
            {
                Environment.SetEnvironmentVariable("OPCNETAPI_DATA_FILE", null);
            }
        }
    }

    [CollectionDefinition("OPC data file", DisableParallelization = true)]
    public class OpcDataFileCollection
    {
    }
}
