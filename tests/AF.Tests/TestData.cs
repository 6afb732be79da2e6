using System;
using System.IO;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using ClassFactory = Telneria.Link.Connector.PI.Common.Wrapper.ClassFactory;
using Xunit;

// The AF SDK stand-in registry and the ClassFactory singleton are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AF.Tests
{
    /// <summary>Points the AF SDK stand-in at this folder's data file and creates the (real) ClassFactory once.</summary>
    internal static class TestData
    {
        public static readonly Guid Plant = Guid.Parse("dddddddd-0000-0000-0000-000000000001");

        static TestData()
        {
            Environment.SetEnvironmentVariable("AFSDK_STANDIN_DATA",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "af-tests.json"));
            if (ClassFactory.Instance == null)
                ClassFactory.CreateInstance(false);
        }

        public static IPISystem System(string name)
        {
            return new Telneria.Link.Connector.PI.Common.Wrapper.Real.PISystems(new OSIsoft.AF.PISystems()).GetSystems().Single(s => s.Name == name);
        }

        /// <summary>The stand-in's element at a path below the Plant database.</summary>
        public static OSIsoft.AF.Asset.AFElement Element(string path)
        {
            var element = new OSIsoft.AF.PISystems()["AFSRV01"].Databases["Plant"].Elements[path.Split('\\')[0]];
            foreach (var name in path.Split('\\').Skip(1))
                element = element.Elements[name];
            return element;
        }
    }
}
