using System;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// Export settings of a connection. Durations are friendly durations such as "1m" or "15m".
    /// </summary>
    public class ExportConnectionConfigV1
    {
        public bool Enabled { get; set; } = false;

        /// <summary>
        /// How often the export directives are read again from the server.
        /// </summary>
        public string DirectiveRefreshFrequency { get; set; } = "1m";

        /// <summary>
        /// The least time between two exports of one item.
        /// </summary>
        public string MinimumLatency { get; set; } = "15m";

        public TimeSpan GetDirectiveRefreshFrequency()
        {
            return TimeInterval.ParseFriendlyDuration(DirectiveRefreshFrequency);
        }

        public TimeSpan GetMinimumLatency()
        {
            return TimeInterval.ParseFriendlyDuration(MinimumLatency);
        }
    }
}
