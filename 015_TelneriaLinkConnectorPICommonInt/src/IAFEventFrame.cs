/*
 * Wraps an AF event frame: its names and categories, start and end times and their range, parent
 * and child frames, referenced element, template, attributes and extended properties. Parent and
 * EventFrames let a caller move up and down the frame tree.
 */
using System.Collections.Generic;
using OSIsoft.AF.Asset;
using OSIsoft.AF.EventFrame;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFEventFrame : IAFBaseElement
    {
        string Name { get; }
        string UniqueId { get; }
        string Description { get; }
        string CategoriesString { get; }

        /// <summary>
        /// Times use AF SDK AFTime rather than DateTime, so they keep AF time semantics.
        /// </summary>
        AFTime StartTime { get; }
        AFTime EndTime { get; }
        AFTimeRange TimeRange { get; }

        IAFEventFrame Parent { get; }

        string GetPath();
        IAFElement PrimaryReferencedElement { get; }
        IAFElementTemplate Template { get; }
        IAFAttributes Attributes { get; }
        IDictionary<string, object> ExtendedProperties { get; }

        /// <summary>
        /// Child frames come back as a plain list of wrappers, not as an AF SDK collection.
        /// </summary>
        IList<IAFEventFrame> EventFrames { get; }

        AFEventFrame Real { get; }
    }
}
