using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Opc;
using Telneria.Link.Connector.HDA;
using Telneria.Link.Connector.HDA.Wrapper.Instrumentation;
using Telneria.Link.SDK.Interfaces;
using Xunit;

namespace HDA.Tests
{
    [Collection("OPC data file")]
    public class SimulationTests
    {
        /// <summary>
        /// Turns on value capture for at most 100 values between 00:00 and 00:25 UTC on 2024-03-01.
        /// </summary>
        private static InstrumentationSettings capture()
        {
            return new InstrumentationSettings
            {
                Enabled = true, ValueCaptureEnabled = true, ValueCaptureMaxValues = 100,
                ValueCaptureStartTime = "2024-03-01T00:00:00Z", ValueCaptureEndTime = "2024-03-01T00:25:00Z"
            };
        }

        [Fact]
        public void InstrumentationRecordsTheServerIntoTheDataFolder()
        {
            using (StandIn.Data())
            {
                var config = Hda.Config("opchda://localhost/Test.HDA.1");
                // The '/' in this name becomes '_' in the recording's file name, as the path
                // checked below shows.
                config.Name = "Plant/HDA";
                config.Instrumentation = capture();
                var connection = Hda.Start(config, out var service);
                // A new folder for each run, deleted at the end, so no earlier recording can be
                // read.
                service.Agent.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

                // Connect alone writes the recording, because the file is read right after it.
                connection.Connect();

                var file = Path.Combine(service.Agent.Folder, "log", "Plant_HDA.xml");
                var recording = Instrument.ReadFromXmlFile(file);
                // The recording is named after the server part of the URL, not after the
                // connection.
                Assert.Equal("Test.HDA.1", recording.Name);
                Assert.Equal(new[] { "Top.Slash", "Top.OSI", "Unit1.Temp", "Unit1.Switch", "Unit1.Sub.Deep" },
                    recording.TrendInstances.Select(t => t.AddItemCall.Value.ItemName));
                var temp = recording.TrendInstances.Single(t => t.AddItemCall.Value.ItemName == "Unit1.Temp");
                // Captured values are stored as text.
                Assert.Equal(new[] { "10", "11", "12", "13" },
                    temp.ReadRawCall.Value.ItemValueInstances.Select(v => v.Value));
                Assert.Equal(ConnectionState.Connected, service.ConnectionState);
                Directory.Delete(service.Agent.Folder, true);
            }
        }

        [Fact]
        public void SimulationFileReplaysARecordedServer()
        {
            string file = Path.GetTempFileName();
            using (StandIn.Data())
            {
                var real = new Telneria.Link.Connector.HDA.Wrapper.Real.Hda.Server(new OpcCom.Factory(), new URL("opchda://localhost/Test.HDA.1"), 1);
                var settings = capture();
                // Test.HDA.1 hands 4 values a read, so the recording of Unit1.Temp stops at 00:30 with more data.
                settings.ValueCaptureEndTime = "2024-03-01T02:00:00Z";
                Instrument.WriteToXmlFile(Instrument.InstrumentServer(real, settings), file);
            }

            // This URL differs from the recorded one, so everything read below must come from
            // SimulationFile.
            var config = Hda.Config("opchda://elsewhere/Unused");
            config.SimulationFile = file;
            var connection = Hda.Start(config, out var service);
            connection.Connect();
            Assert.True(connection.Monitor());
            // A full index fills service.Signals from the recorded browse.
            connection.Index(SyncMode.Full);
            // The reads run on a task with a 10 second wait, so a read that hangs at the end of
            // the recording fails the test instead of blocking it.
            var reads = Task.Run(() => new[] {
                Hda.Read(connection, Hda.Request("Unit1.Temp", Hda.March1.AddMinutes(5), Hda.March1.AddMinutes(25))),
                Hda.Read(connection, Hda.Request("Unit1.Temp", Hda.March1.AddMinutes(20), Hda.March1.AddHours(2))),
                Hda.Read(connection, Hda.Request("Unit1.Switch", Hda.March1, Hda.March1.AddHours(2))) });
            Assert.True(reads.Wait(TimeSpan.FromSeconds(10)), "a read past the recording never ends");
            var samples = reads.Result[0];
            // The connection is closed before the simulated server is opened directly on the same
            // file.
            connection.Disconnect();

            // MaxValues 0, as the connector asks a PCS7 server, means all values of the range.
            var trend = new Telneria.Link.Connector.HDA.Wrapper.Sim.Hda.Server(file).CreateTrend();
            trend.AddItem(new ItemIdentifier("Unit1.Temp"));
            trend.StartTime = new Opc.Hda.Time(Hda.March1);
            trend.EndTime = new Opc.Hda.Time(Hda.March1.AddMinutes(25));
            trend.MaxValues = 0;
            // ReadRaw returns one collection per added item, and [0] holds Unit1.Temp.
            var all = trend.ReadRaw()[0].Cast<Opc.Hda.ItemValue>().Select(v => v.Value);
            File.Delete(file);

            // Distinct and an ordinal sort make the check independent of the order and repeats of
            // indexed signals.
            Assert.Equal(new[] { "Top.OSI", "Top.Slash", "Unit1.Sub.Deep", "Unit1.Switch", "Unit1.Temp" },
                service.Signals.Select(s => s.DataId).Distinct().OrderBy(d => d, StringComparer.Ordinal));
            // The unit of measure is taken from the recording.
            Assert.Equal("degC", service.Signals.First(s => s.DataId == "Unit1.Temp").ValueUnitOfMeasure);
            // For 00:05 to 00:25 the samples at 0 and 30 minutes bracket the range around the ones
            // at 10 and 20.
            Assert.Equal(new double[] { 0, 10, 20, 30 }, samples.Select(s => s.Item1));
            Assert.Equal(new object[] { 10.0, 11.0, 12.0, 13.0 }, samples.Select(s => s.Item2));
            // From 00:20 to 02:00 only the samples at 20 and 30 minutes exist, and the read still
            // ends.
            Assert.Equal(new object[] { 12.0, 13.0 }, reads.Result[1].Select(s => s.Item2));
            // Switch values come back as longs.
            Assert.Equal(new object[] { 1L, 0L }, reads.Result[2].Select(s => s.Item2));
            // For 00:00 to 00:25 with MaxValues 0, only the samples at 0, 10 and 20 minutes fall
            // inside, so 13 at 30 minutes is not returned.
            Assert.Equal(new object[] { 10.0, 11.0, 12.0 }, all);
        }
    }
}
