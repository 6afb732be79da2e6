using System.Collections.Generic;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// Immutable argument bundle for IExportSamples.PutSamples, covering one page of one item's
    /// export.
    /// </summary>
    public class PutSamplesParameters
    {
        public PutSamplesParameters(string name, string id, string uom, bool step, TimeInstant startTime, TimeInstant endTime, IEnumerable<Sample> samples, bool clean, bool verbose)
        {
            Name = name;
            ID = id;
            UOM = uom;
            Step = step;
            StartTime = startTime;
            EndTime = endTime;
            Samples = samples;
            Clean = clean;
            Verbose = verbose;
        }
        
        // The name we need to write to in the datasource
        public string Name { get; }
        
        // The Telneria Id of the item that we need to write to
        public string ID { get; }
        
        // The unit of measure of the signal to write to
        public string UOM { get; }
        
        // Whether the sample data is step or interpolated
        public bool Step { get; }
        
        // The start of the time range we are exporting over
        public TimeInstant StartTime { get; }
        
        // The end of the time range we are exporting over
        public TimeInstant EndTime { get; }
        
        // The samples we are exporting
        public IEnumerable<Sample> Samples { get; }
        
        // Whether the directive is "clean".  This is only so that it is passed through properly.
        public bool Clean { get; }

        // Whether to do verbose logging
        public bool Verbose { get; }
    }
}
