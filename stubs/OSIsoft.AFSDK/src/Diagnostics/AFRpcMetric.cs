// Stand-in for OSIsoft.AF.Diagnostics of the AF SDK: call metrics.

namespace OSIsoft.AF.Diagnostics
{
    /// <summary>Stand-in for the AF SDK call metric (only returned as an array).</summary>
    public class AFRpcMetric
    {
        public string Name { get; set; }
        public long Calls { get; set; }
    }
}
