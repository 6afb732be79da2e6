/*
 * Options for instrumentation runs: per-branch element limit, and the raw-value window, value cap
 * and bounds flag used when capturing trends.
 */
namespace Telneria.Link.Connector.HDA.Wrapper.Instrumentation
{
    public class InstrumentationSettings
    {
        public bool Enabled;
        public bool ValueCaptureEnabled;
        public int TagCountMax = 1000;
        public string ValueCaptureStartTime = "NOW-24MO";
        public string ValueCaptureEndTime = "NOW";
        public int ValueCaptureMaxValues = 10;
        public bool ValueCaptureIncludeBounds = true;
    }
}
