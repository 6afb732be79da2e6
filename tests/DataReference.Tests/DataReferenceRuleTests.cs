/*
 * Pins down the rules the value jobs rest on: fallbacks, conditions read as 0/1 steps, value
 * modes, config parsing, licence status and session handling. It uses the same helpers as the job
 * tests: attributes from Host.Attribute, times from T, and Points rendering "HH:mm=value". Each
 * test first sets the shared static wrapper state it needs through Licensed, SetLicence or the
 * server settings. The session test puts the real server settings back in a finally block so that
 * later tests still reach the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;
using Telneria.Sdk.Model;
using Xunit;

namespace Telneria.Link.DataReference.AF.Tests
{
    /// <summary>The rules the value jobs rest on: fallbacks, conditions as 0/1 steps, value modes, config parsing, licence, session.</summary>
    public class DataReferenceRuleTests
    {
        private static AFTime T(string hhmm) => new AFTime("2024-01-01T" + hhmm + ":00Z");

        private static AFTimeRange Range(string from, string to) => new AFTimeRange(T(from), T(to));

        private static string Points(IEnumerable<AFValue> values) =>
            string.Join(" ", values.Select(v => v.Timestamp.UtcTime.ToString("HH:mm") + "=" + (v.Value is AFEnumerationValue e ? e.Name : Convert.ToString(v.Value))));

        [Fact]
        public void GetValue_falls_back_to_the_value_at_or_before_then_to_no_data()
        {
            var flow = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW}");
            var valve = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-VALVE}");
            Host.Licensed();

            // 05:00 is after the last flow sample, so GetValue returns that sample, 03:00=7, with
            // its own timestamp.
            Assert.Equal("03:00=7", Points(new[] { flow.GetValue(T("05:00")) }));
            // Before the first sample there is nothing to fall back to, so the value is the NoData
            // state, stamped at the requested time.
            var before = flow.GetValue(new AFTime("2023-12-31T23:00:00Z"));
            Assert.Equal(AFSystemStateCode.NoData.ToString(), ((AFEnumerationValue)before.Value).Name);
            Assert.Equal(new AFTime("2023-12-31T23:00:00Z"), before.Timestamp);
            // The valve value at 01:00 is 10, and the reference reports the valve as stepped and
            // the flow as not stepped.
            Assert.Equal(10.0, valve.GetValue(T("01:00")).Value);
            Assert.True(valve.DataReference.Step);
            Assert.False(flow.DataReference.Step);
        }

        [Fact]
        public void A_condition_reads_as_0_and_1_steps()
        {
            var high = Host.Attribute("Plant\\Unit 1", "seriesGuid:{COND-HIGH},isCondition:True");
            Host.Licensed();

            // The values are boxed Int32 1 and 0; a double would not compare as equal here. The
            // merged capsule gives 1 at 00:40, and the open capsule from 03:00 gives 1 at 03:30.
            Assert.Equal(new object[] { 1, 0, 0, 1 }, new[] { "00:40", "01:40", "02:00", "03:30" }.Select(t => high.GetValue(T(t)).Value));
            AFValues recorded(string from, string to, AFBoundaryType b) => high.Data.RecordedValues(Range(from, to), b, null, "", false, 0);
            // The two overlapping capsules are merged into one, 00:30-01:30.
            Assert.Equal("00:30=1 01:30=0", Points(recorded("00:00", "02:00", AFBoundaryType.Inside)));
            // Outside adds a 0 at each end of the range, since neither end falls inside a capsule.
            Assert.Equal("00:00=0 00:30=1 01:30=0 02:00=0", Points(recorded("00:00", "02:00", AFBoundaryType.Outside)));
            // Starting at 01:00, inside the capsule, the preceding point is the capsule start
            // 00:30=1 rather than a 0.
            Assert.Equal("00:30=1 01:30=0 02:00=0", Points(recorded("01:00", "02:00", AFBoundaryType.Outside)));
            // Interpolated puts the capsule's 1 at the start of the range instead.
            Assert.Equal("01:00=1 01:30=0 02:00=0", Points(recorded("01:00", "02:00", AFBoundaryType.Interpolated)));
            // An open capsule holds 1 to the end of the range.
            Assert.Equal("02:30=0 03:00=1 04:00=1", Points(recorded("02:30", "04:00", AFBoundaryType.Interpolated)));
            // With several capsules the 0 at the end of the range comes once, after the last.
            Assert.Equal("00:00=0 00:30=1 01:30=0 03:00=1 04:00=1", Points(recorded("00:00", "04:00", AFBoundaryType.Outside)));
            // Over a gap between capsules, GetValues returns only the 0 at each end of the range.
            Assert.Equal("02:00=0 02:50=0", Points(high.GetValues(Range("02:00", "02:50"), 0, null)));
        }

        [Fact]
        public void GetValues_reads_plot_values_spike_catcher_buckets_or_nothing()
        {
            var flow = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW}");
            Host.Licensed();

            // The count selects the mode, and the two calls each return hourly samples.
            Assert.Equal("00:00=1 01:00=3 02:00=5", Points(flow.GetValues(Range("00:00", "02:00"), -3, null)));
            Assert.Equal("00:00=1 01:00=3 02:00=5 03:00=7", Points(flow.GetValues(Range("00:00", "04:00"), 2, null)));
            // A count of -1 yields null, not an empty list.
            Assert.Null(flow.GetValues(Range("00:00", "04:00"), -1, null));
        }

        [Fact]
        public void Config_string_parsing_keeps_only_what_differs_from_the_defaults()
        {
            // A JSON config with property names is also accepted; MinPoll 5 differs from the
            // default, so it is kept.
            Assert.Equal(Host.Ids("seriesName:Valve Position,seriesGuid:{SIG-VALVE},minPoll:5"),
                Host.Attribute("Plant\\Unit 1", "{\"SeriesGuid\":\"{SIG-VALVE}\",\"MinPoll\":5}").DataReference.ConfigString);
            // A PiTrend equal to the global format is no override; a minPoll that does not parse turns the throttle off.
            Assert.Equal(Host.Ids("seriesName:Flow,seriesGuid:{SIG-FLOW},minPoll:0"),
                Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW},PiTrend:False,minPoll:often").DataReference.ConfigString);
            // PiTrend True differs from the global format, so it is kept as an override.
            Assert.Equal(Host.Ids("seriesName:Flow,seriesGuid:{SIG-FLOW},PiTrend:True"),
                Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW},PiTrend:True").DataReference.ConfigString);
        }

        [Fact]
        public void A_licence_found_not_valid_refuses_with_its_validity()
        {
            var flow = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW}");
            // Stores an Expired status with a 15 s recheck, so the value call uses that status
            // instead of asking again.
            Host.SetLicence(new LicensedFeatureStatusOutputV1("AF_Data_Reference", LicensedFeatureStatusOutputV1.ValidityEnum.Expired), TimeSpan.FromSeconds(15));

            Assert.Equal("License for AF_Data_Reference is Expired", Assert.Throws<Exception>(() => flow.GetValue(T("00:30"))).Message);
        }

        [Fact]
        public void A_refused_token_makes_the_next_call_log_in_again_and_an_unreachable_server_throttles_logins()
        {
            var flow = Host.Attribute("Plant\\Unit 1", "seriesGuid:{SIG-FLOW}");
            Host.Licensed();
            // The server counts logins; this is the count before the token is refused.
            var logins = (int)Host.Server.Get("/_standin/status")["logins"];

            Host.Server.Post("/_standin/expire-tokens");
            // The first call after the tokens expire surfaces the 401 as is. The next call logs in
            // once more and succeeds, so exactly one login is added.
            Assert.Equal(401, Assert.Throws<Telneria.Sdk.Client.ApiException>(() => flow.GetValue(T("00:30"))).ErrorCode);
            Assert.Equal(2.0, Convert.ToDouble(flow.GetValue(T("00:30")).Value), 6);
            Assert.Equal(logins + 1, (int)Host.Server.Get("/_standin/status")["logins"]);

            try
            {
                // Saving settings for port 1 fails the editor's check, and the next value call is
                // refused as too soon to retry.
                Assert.ThrowsAny<Exception>(() => Host.UseServer("localhost", 1, Host.User, Host.Secret));
                Assert.StartsWith("Retrying too soon", Assert.Throws<Exception>(() => flow.GetValue(T("00:30"))).Message);
            }
            finally
            {
                Host.UseServer("localhost", Host.Server.Port, Host.User, Host.Secret);
            }
        }

        [Fact]
        public void An_element_path_without_an_asset_is_refused()
        {
            // From Site, Plant\%Element% resolves to Plant\Site, which the server has no asset
            // for, so setting the config fails.
            var error = Assert.Throws<Exception>(() => Host.Attribute("Site", "seriesGuid:{SIG-TEMP-U1},element:Plant\\%Element%,swapId:{A-U1}"));

            Assert.Equal("could not find \"Plant\\Site\" in Telneria assets", error.Message);
        }
    }
}
