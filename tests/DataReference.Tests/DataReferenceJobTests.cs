/*
 * Exercises each job of TelneriaDataReference end to end, driving it the way an AF client would
 * through AF calls. Every test makes a fresh attribute under an element of the Plant database with
 * Host.Attribute, usually marks the wrapper as licensed with Host.Licensed, and then asks for
 * values. T builds times on 2024-01-01 UTC, and Points flattens the returned values to
 * "HH:mm=value" text so a whole series can be compared as one string. Test parallelisation is off
 * for the assembly because the licence state and the server settings are static and shared by
 * every attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;
using Xunit;

namespace Telneria.Link.DataReference.AF.Tests
{
    /// <summary>
    /// One test per job of the data reference, driven as the AF host drives it: an attribute bound to a
    /// TelneriaDataReference, asked for values through the stand-in AF model, answered through the REST API.
    /// </summary>
    public class DataReferenceJobTests
    {
        /// <summary>
        /// Parses "HH:mm" as a UTC time on 2024-01-01, so T("00:30") is 2024-01-01T00:30:00Z.
        /// </summary>
        private static AFTime T(string hhmm) => new AFTime("2024-01-01T" + hhmm + ":00Z");

        private static AFTimeRange Range(string from, string to) => new AFTimeRange(T(from), T(to));

        /// <summary>
        /// Enumeration values, such as the NoData system state, print their name; the rest go
        /// through Convert.ToString, so a double 3.0 prints as "3".
        /// </summary>
        private static string Points(IEnumerable<AFValue> values) =>
            string.Join(" ", values.Select(v => v.Timestamp.UtcTime.ToString("HH:mm") + "=" + (v.Value is AFEnumerationValue e ? e.Name : Convert.ToString(v.Value))));

        [Fact]
        public void Config_string_round_trips_with_the_name_from_the_server()
        {
            // The keys are given in one order, and the data reference rewrites them with the
            // series name it fetched from the server and in its own key order. Host.Ids turns each
            // {dataId} into the server's item id on both sides, so the two strings compare as
            // equal.
            var attribute = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW},minPoll:30,removeChangeable:True,CapsuleLookback:60");

            Assert.Equal(Host.Ids("seriesName:Flow,seriesGuid:{SIG-FLOW},removeChangeable:True,minPoll:30,CapsuleLookback:60"), attribute.DataReference.ConfigString);
            // The attribute's ConfigString shows the rewritten string, not the text it was set to.
            Assert.Equal(attribute.DataReference.ConfigString, attribute.ConfigString);
        }

        [Fact]
        public void Encrypted_settings_are_read_back_at_login_and_the_stand_in_refuses_the_licence()
        {
            // The server settings are stored as a value of the Telneria element in the
            // configuration database, and neither the secret nor the host name may appear in that
            // text in clear.
            var stored = (string)Host.System.Databases.ConfigurationDatabase.Elements["Telneria"].Attributes["config"].GetValue().Value;
            Assert.DoesNotContain(Host.Secret, stored);
            Assert.DoesNotContain("localhost", stored);

            // Spoil the settings in memory and make the wrapper log in again: the login reads them back from the
            // configuration database, so the server is reached only if the stored text decrypts.
            var config = (TelneriaDataReferenceConfig)typeof(TelneriaDataReference)
                .GetField("_telneriaDrConfig", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Port 1 makes the in-memory settings point nowhere. NotChecked then clears the
            // licence state, so the next value call has to go to the server.
            config.Port = 1;
            config.OnChange();
            Host.NotChecked();

            // The value call triggers a login, which reads the settings back from the database.
            // That login reaches the real server, which grants no licence, and afterwards the port
            // again matches the server's port.
            var attribute = Host.Attribute("Plant\\Unit 1", null);
            var refused = Assert.Throws<Exception>(() => attribute.GetValue(T("00:30")));
            Assert.Equal("No license for AF_Data_Reference on this Telneria Server", refused.Message);
            Assert.Equal(Host.Server.Port, config.Port);
        }

        [Fact]
        public void GetValue_reads_the_interpolated_sample()
        {
            var attribute = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW}");
            // Sets the wrapper to the state after a passed licence check, so the call goes
            // straight to the data.
            Host.Licensed();

            var value = attribute.GetValue(T("00:30"));

            // The flow samples 1 at 00:00 and 3 at 01:00 interpolate to 2 at 00:30, and the value
            // keeps the requested time.
            Assert.Equal(2.0, Convert.ToDouble(value.Value), 6);
            Assert.Equal(T("00:30"), value.Timestamp);
        }

        [Fact]
        public void GetValues_reads_raw_samples_when_no_count_is_given()
        {
            var attribute = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW}");
            Host.Licensed();

            // With a count of 0, GetValues returns only the recorded samples within the range,
            // with no interpolated ends.
            Assert.Equal("01:00=3 02:00=5", Points(attribute.GetValues(Range("00:30", "02:30"), 0, null)));
        }

        [Fact]
        public void RecordedValues_follow_each_boundary_type()
        {
            var attribute = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW}");
            Host.Licensed();

            // The arguments after the boundary type are left neutral, so only the boundary type
            // differs between the three calls.
            AFValues recorded(AFBoundaryType b) => attribute.Data.RecordedValues(Range("00:30", "02:30"), b, null, "", false, 0);
            // Inside keeps the samples in the range; Outside adds the nearest sample on each side;
            // Interpolated adds values at both ends. The end value at 02:30 is 6, midway between 5
            // and 7.
            Assert.Equal("01:00=3 02:00=5", Points(recorded(AFBoundaryType.Inside)));
            Assert.Equal("00:00=1 01:00=3 02:00=5 03:00=7", Points(recorded(AFBoundaryType.Outside)));
            Assert.Equal("00:30=2 01:00=3 02:00=5 02:30=6", Points(recorded(AFBoundaryType.Interpolated)));
        }

        [Fact]
        public void Data_pipe_publishes_new_values_once_per_poll_period()
        {
            var attribute = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-VALVE}");
            Host.Licensed();

            using (var pipe = new AFDataPipe())
            {
                // The sleeps put the new sample's timestamp after the signup and give a poll time
                // to fetch it before the events are read.
                pipe.AddSignups(new List<AFAttribute> { attribute });
                Thread.Sleep(20);
                var arrived = DateTime.UtcNow;
                Host.AddSample("SIG-VALVE", arrived, 30.0);
                Thread.Sleep(20);

                // Exactly one Add event arrives; it carries the new value and refers to the same
                // attribute object.
                var ev = Assert.Single(pipe.GetUpdateEvents());
                Assert.Equal(AFDataPipeAction.Add, ev.Action);
                Assert.Equal(30.0, ev.Value.Value);
                Assert.Same(attribute, ev.Value.Attribute);

                // The next poll comes within the attribute's minPoll (10 s): nothing is asked for yet.
                Host.AddSample("SIG-VALVE", DateTime.UtcNow, 31.0);
                Assert.Empty(pipe.GetUpdateEvents());
            }
        }

        [Fact]
        public void Asset_swap_reads_the_signal_of_the_elements_own_asset()
        {
            // The element path resolves from Unit 2, and swapId names the Unit 1 asset inside the
            // configured signal. The value 42 is therefore read from the signal of Unit 2's own
            // asset.
            var attribute = Host.Attribute("Plant\\Unit 2", "seriesGuid:{SIG-TEMP-U1},element:%..\\Element%\\%Element%,swapId:{A-U1}");
            Host.Licensed();

            Assert.Equal(42.0, Convert.ToDouble(attribute.GetValue(T("02:00")).Value), 6);
        }

        [Fact]
        public void Editor_searches_items_and_sets_the_configuration()
        {
            var attribute = Host.Attribute("Plant\\Unit 1", null);
            // Wraps the attribute's data reference the way the configuration dialog does.
            var editor = new SearchEditor((TelneriaDataReference)attribute.DataReference);

            // Two found items share the name "Unit Temperature". The first is the one applied
            // below, and its only dependency is the Unit 1 asset.
            var found = editor.Search("temp", false);
            Assert.Equal(new[] { "Unit Temperature", "Unit Temperature" }, found.Select(r => r.Name));
            Assert.Equal("<PUBLIC>", editor.Workbook(found[0]));
            var dependency = Assert.Single(editor.Dependencies(found[0]));
            Assert.Equal("Plant\\Unit 1", dependency.name);

            // Applying the item together with the element path writes the dependency's asset id
            // into the config as swapId, and the result is set on the attribute as well.
            var config = editor.Apply(found[0], dependency, "%..\\Element%\\%Element%", false, false, 10, 15);

            Assert.Equal(Host.Ids("seriesName:Unit Temperature,seriesGuid:{SIG-TEMP-U1},element:%..\\Element%\\%Element%,swapId:{A-U1}"), config);
            Assert.Equal(config, attribute.ConfigString);
            // With the second argument true, "high" matches only "High Flow".
            Assert.Equal(new[] { "High Flow" }, editor.Search("high", true).Select(r => r.Name));
        }

        [Fact]
        public void An_unknown_signal_is_refused_when_configured()
        {
            // Setting the config already fails, because the name lookup gets a 404 from the
            // server; the thrown exception keeps the ApiException as its inner exception.
            var error = Assert.Throws<Exception>(() => Host.Attribute("Plant\\Unit 1", "seriesGuid:NO-SUCH-SIGNAL"));

            Assert.Equal("Cannot get Item name", error.Message);
            Assert.Equal(404, ((Telneria.Sdk.Client.ApiException)error.InnerException).ErrorCode);
        }
    }
}
