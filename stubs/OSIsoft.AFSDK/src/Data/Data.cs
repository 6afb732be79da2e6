// Stand-in for OSIsoft.AF.Data of the AF SDK: the data methods of an attribute and the data enums.
using System;
using System.Linq;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Time;
using OSIsoft.AF.UnitsOfMeasure;

namespace OSIsoft.AF.Data
{
    public enum AFBoundaryType { Inside, Outside, Interpolated }

    [Flags]
    public enum AFDataMethods
    {
        None = 0,
        RecordedValue = 1,
        RecordedValues = 2,
        EventPipe = 4,
        InterpolatedValue = 8,
        InterpolatedValues = 16,
        PlotValues = 32,
        RecordedValuesFilterExpression = 64,
        RecordedValuesWithTimes = 128,
        RegularTimeDuration = 256,
    }

    public enum AFUpdateOption { Replace, Insert, NoReplace, ReplaceOnly, InsertNoCompression, Remove }
    public enum AFBufferOption { DoNotBuffer, BufferIfPossible, Buffer }
    public enum AFRetrievalMode { Auto, AtOrBefore, Before, AtOrAfter, After, Exact }
    public enum AFDataPipeAction { Add, Update, Delete }

    /// <summary>An annotation on an element: text.</summary>
    public class AFAnnotation
    {
        public AFAnnotation(string text)
        {
            Text = text;
        }

        public string Text { get; }
        public override string ToString() => Text;
    }

    /// <summary>Data calls of one attribute: through its PI point, or its static value.</summary>
    public class AFData
    {
        internal AFData(AFAttribute attribute)
        {
            this.attribute = attribute;
        }

        private readonly AFAttribute attribute;

        /// <summary>
        /// desiredUOM is never read here, so values keep their stored units, whereas the AF SDK
        /// converts them to the requested unit.
        /// </summary>
        public AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, UOM desiredUOM, string filterExpression,
            bool includeFilteredValues, int maxCount)
        {
            if (attribute.PlugInReference != null)
                return attribute.PlugInReference.RecordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues, null, null, null, maxCount);
            if (attribute.PIPoint != null)
                return new AFValues(attribute.PIPoint.RecordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues, maxCount)
                    .Select(v => attribute.Stamp(v)));
            return new AFValues { attribute.GetValue(timeRange.StartTime) };
        }

        /// <summary>
        /// desiredUOM is ignored here too, unlike the AF SDK, which converts the value.
        /// </summary>
        public AFValue RecordedValue(AFTime time, AFRetrievalMode mode, UOM desiredUOM)
        {
            if (attribute.PIPoint != null)
            {
                var value = attribute.PIPoint.RecordedValueAt(time, mode);
                return value == null ? null : attribute.Stamp(value);
            }
            return attribute.GetValue(time);
        }
    }
}
