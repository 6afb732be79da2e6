/*
 * Describes an AF attribute: its identity and flags, its PI point and data reference, units and
 * display settings, value reads, and links back to its element, child attributes and PI system.
 * Related objects come back as wrapper interfaces from this namespace. Values come back as AF SDK
 * AFValue and AFValues types.
 */
using System;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFAttribute : IAFObject
    {
        Guid ID { get; }
        string UniqueId { get; }
        string Name { get; }
        string Description { get; }
        string CategoriesString { get; }
        bool IsConfigurationItem { get; }
        bool IsDeleted { get; }
        bool IsExcluded { get; }
        bool IsHidden { get; }

        IPIPoint PIPoint { get; }

        IAFDataReference DataReference { get; }

        IAFData Data { get; }

        IAFPlugIn DataReferencePlugIn { get; }

        IUOM DefaultUOM { get; }

        IUOM SourceUOM { get; }

        int DisplayDigits { get; }

        bool Step { get; }

        Type Type { get; }

        IPISystem PISystem { get; }

        object TypeQualifier { get; }

        string GetPath();

        AFValue GetValue();

        /// <summary>
        /// One overload reads a value at a single AFTime, and the next takes an AFTimeRange
        /// instead.
        /// </summary>
        AFValue GetValue(AFTime time);

        AFValue GetValue(AFTimeRange timeRange);

        /// <summary>
        /// numberOfValues bounds the number of values read over the range.
        /// </summary>
        AFValues GetValues(AFTimeRange timeRange, int numberOfValues);

        AFValue RecordedValue(AFTime time);

        IAFBaseElement Element { get; }

        IAFAttributes Attributes { get; }

        /// <summary>
        /// AF SDK flags for the data methods the attribute supports.
        /// </summary>
        AFDataMethods SupportedDataMethods { get; }

        AFAttribute Real { get; }
    }
}
