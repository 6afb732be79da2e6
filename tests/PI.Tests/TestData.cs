using System;
using System.IO;
using Telneria.Link.Connector.PI.Common.Interfaces;
using ClassFactory = Telneria.Link.Connector.PI.Common.Wrapper.ClassFactory;
using Xunit;

// The AF SDK stand-in registry and the ClassFactory singleton are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PI.Tests
{
    /// <summary>Points the AF SDK stand-in at this folder's data file and creates the (real) ClassFactory once.</summary>
    internal static class TestData
    {
        static TestData()
        {
            Environment.SetEnvironmentVariable("AFSDK_STANDIN_DATA",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "pi-tests.json"));
            if (ClassFactory.Instance == null)
                ClassFactory.CreateInstance(false);
        }

        public static IPIServer Server(string name)
        {
            return ClassFactory.Instance.CreatePIServers().GetServer(name);
        }
    }
}
