using System;
using System.IO;
using Telneria.Tests.Shared;

namespace Telneria.Link.DataReference.AF.Tests
{
    /// <summary>
    /// Runs stubs/TelneriaServer (built beside this project) through the shared StandIn; its agent key (user and secret)
    /// is what the data reference logs in with.
    /// </summary>
    public sealed class ServerStandIn : IDisposable
    {
        private readonly StandIn server = new StandIn("");

        public ServerStandIn()
        {
            var keyFile = Path.Combine(server.DataFolder, "keys", "agent.key");
            server.WaitFor(() => File.Exists(keyFile), TimeSpan.FromSeconds(60), "the agent key");
            var key = File.ReadAllLines(keyFile);
            User = key[0];
            Secret = key[1];
        }

        public int Port => server.Port;
        public string User { get; }
        public string Secret { get; }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
