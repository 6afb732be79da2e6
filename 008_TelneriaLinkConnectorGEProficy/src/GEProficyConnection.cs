/*
 * Connects one configured GE Proficy datasource to the Link SDK: it reports connection state
 * through the SDK's connection service, indexes tags and pages raw samples for a signal.
 * Initialize must run first, because the other methods use the connection service it stores.
 * GetSamples stores the last signal that returned data in LastGoodSignal, and Monitor passes it to
 * the client when it checks the connection; Initialize and Disconnect clear it. Each page of
 * samples is sized from the average gap between recent samples, which GetAvgSampleTimeSpan
 * computes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.GEProficy
{
    public class GEProficyConnection : ISignalPullDatasourceConnection

    {
        private readonly GEProficyConnector connector;
        private readonly GEProficyConnectionConfigV1 connectionConfig;
        /// <summary>
        /// Defaults to GEProficyClient; every connect, tag and data query goes through this
        /// instance.
        /// </summary>
        public IGEProficyClient client { get; set; } = new GEProficyClient();
        private IDatasourceConnectionServiceV2 connectionService;
        /// <summary>
        /// Converts nanosecond timestamps and their differences into seconds.
        /// </summary>
        const double ns = 1e-9;
        /// <summary>
        /// Floor for the estimated sample gap, so the later division never divides by zero.
        /// </summary>
        const double MinimumSampleTimeSpanInSeconds = 1e-6;
        const double OverheadFactor = 1.2;
        const int RateEstimateSampleCount = 100;
        /// <summary>
        /// Volatile, so Monitor reads the value most recently written by GetSamples.
        /// </summary>
        public volatile string LastGoodSignal;
    
        public GEProficyConnection(GEProficyConnector connector, GEProficyConnectionConfigV1 connectionConfig)
        {
            this.connector = connector;
            this.connectionConfig = connectionConfig;
        }

        public string DatasourceClass => "GE Proficy";

        public string DatasourceName => connectionConfig.Name;

        public string DatasourceId => connectionConfig.Id;

        public IndexingDatasourceConnectionConfig Configuration => connectionConfig;

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;
            client.SetLogger(this.connectionService.Log);
            LastGoodSignal = null;

            if (connectionConfig.Enabled)
            {
                this.connectionService.Enable();
            }
        }

        public void Destroy()
        {
            Disconnect();
        }

        public void Connect()
        {
            connectionService.ConnectionState = ConnectionState.Connecting;
            connectionService.Log?.DebugFormat("Connecting to host: {0}", connectionConfig.Hostname);
            client.Connect(connectionConfig.Hostname, connectionConfig.Username, connectionConfig.ResolvePassword());
            // A failed connect puts the state in Error with a message instead of throwing here.
            if (client.IsConnected(null)) { connectionService.ConnectionState = ConnectionState.Connected; }
            else
            {
                connectionService.ConnectionStatusMessage = "Could not connect to " + connectionConfig.Hostname + ".";
                connectionService.ConnectionState = ConnectionState.Error;
            }
        }

        public bool Monitor()
        {
            var val = client.IsConnected(LastGoodSignal);

            if (val == false) { connectionService.ConnectionStatusMessage = "Could not connect to " + connectionConfig.Hostname + "."; }
            return val;
        }

        public void Disconnect()
        {
            // The state is set to Error before the client disconnects, and it stays Error
            // afterwards.
            connectionService.ConnectionState = ConnectionState.Error;
            if (client.IsConnected(null)) { client.Disconnect(); }
            LastGoodSignal = null;
        }

        public void Index(SyncMode syncMode)
        {
            // A null or empty mask falls through to one call with null; otherwise there is one
            // GetTagList call for each mask entry.
            if (connectionConfig.SignalMask?.Count > 0)
            {
                foreach (var signal_class in connectionConfig.SignalMask)
                {
                    client.GetTagList(signal_class, this.connectionService);
                }
            }
            else
            {
                client.GetTagList(null, this.connectionService);
            }
        }

        public double GetAvgSampleTimeSpan(List<Sample> data)
        {
            // With fewer than two samples there is no gap to measure, so the floor is returned.
            if (data.Count < 2) { return MinimumSampleTimeSpanInSeconds; }
            double sumDouble = 0;
            double minDouble = 1e6;
            double maxDouble = 0;
            double averageDurationInSeconds = 1;
            double deltaTemp;
            int zero_spans = 0;
            for (var i=1; i<data.Count; i++)
            {
                // Example: timestamps 0, 1e9 and 3e9 ns give gaps of 1 s and 2 s, so the average
                // is 1.5 s.
                deltaTemp = (data[i].Key.Timestamp - data[i - 1].Key.Timestamp) * ns;
                if (deltaTemp < minDouble) { minDouble = deltaTemp; }
                if (deltaTemp > maxDouble) { maxDouble = deltaTemp; }
                // Counts gaps under the floor only for the trace log; they still count toward the
                // average.
                if (deltaTemp < MinimumSampleTimeSpanInSeconds) { zero_spans++; }
                sumDouble += deltaTemp;
            }
            averageDurationInSeconds = sumDouble / (data.Count - 1);
            double firstTimestamp = data[0].Key.Timestamp * ns;
            double lastTimestamp = data[data.Count-1].Key.Timestamp * ns;
            connectionService.Log.TraceFormat("First Timestamp: {0} sec", firstTimestamp.ToString("N6"));
            connectionService.Log.TraceFormat("Last  Timestamp: {0} sec", lastTimestamp.ToString("N6"));
            connectionService.Log.TraceFormat("Minimum span: {0} sec", minDouble.ToString("N6"));
            connectionService.Log.TraceFormat("Average span: {0} sec", averageDurationInSeconds.ToString("N6"));
            connectionService.Log.TraceFormat("Maximum span: {0} sec", maxDouble.ToString("N6"));
            connectionService.Log.TraceFormat("0-duration spans: [{0}] ", zero_spans);
            return Math.Max(averageDurationInSeconds, MinimumSampleTimeSpanInSeconds);
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            // Reads up to 100 samples from the start time only to estimate the sample rate; the
            // first of them is yielded straight away.
            List<Sample> headData = client.GetRawDataByCount(parameters.DataId, parameters.StartTime.Timestamp, RateEstimateSampleCount, false);
            // attempt to get avg sample timespan for the first page, before looping over larger pages
            if (headData.Count > 0) 
            {
                LastGoodSignal = parameters.DataId;
                yield return headData.First();
                headData.Reverse();
            }
            // start moves forward as samples are yielded, so each page begins after the last one.
            long start = parameters.StartTime.Timestamp;
            int pageIndex = 0;
            while (true)
            {
                var avgSampleTimeSpan = GetAvgSampleTimeSpan(headData);
                var timeRangeSpan = (parameters.EndTime.Timestamp - start) * ns;
                // Example: 3600 s remain at 1.5 s per sample, giving 2400 expected and 2880 after
                // the 1.2 factor, capped by SampleLimit; the expected count never drops below 100.
                int expectedSampleCount = Math.Max(RateEstimateSampleCount, (int)(timeRangeSpan / avgSampleTimeSpan));
                int inflatedSampleCount = Math.Min(parameters.SampleLimit, (int)(expectedSampleCount * OverheadFactor));
                connectionService.Log.DebugFormat("Page {0} avg sample span: {1} sec, expected sample count: {2}, with {3} overhead factor: {4}", ++pageIndex, avgSampleTimeSpan.ToString("N6"), expectedSampleCount, OverheadFactor, inflatedSampleCount);
                List<Sample> data = client.GetRawDataByCount(parameters.DataId, start, inflatedSampleCount, true);
                foreach (Sample sample in data)
                {
                    yield return sample;
                    // Adding one nanosecond keeps the sample just yielded out of the next page.
                    start = sample.Key.Timestamp + 1;
                }
                // A short page means the data has run out; a full page may have more behind it.
                if (data.Count < inflatedSampleCount) { break; }
                // The last 100 samples of the page become the estimate for the next page's size.
                headData = data.Skip(Math.Max(0, data.Count() - RateEstimateSampleCount)).ToList();
            }
        }
        
        public int? MaxConcurrentRequests => connectionConfig.MaxConcurrentRequests;
        
        public int? MaxResultsPerRequest => connectionConfig.MaxResultsPerRequest;

        public void SaveConfig()
        {
            connector.SaveConfig();
        }
    }
}
