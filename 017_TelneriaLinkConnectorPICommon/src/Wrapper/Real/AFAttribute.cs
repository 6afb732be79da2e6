/*
 * Wraps an OSIsoft AF attribute, mostly forwarding properties and value reads. Related objects
 * such as the attribute collection, data reference, units and data are wrapped anew on every read,
 * so two reads never share a wrapper instance. IsExcluded, IsHidden, SourceUOM and DisplayDigits
 * are worked out by one shared PIVersioningUtilities, which is given this wrapper. The constructor
 * is private, so callers go through wrap.
 */
using System;
using System.Security.Principal;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;
using OSIsoft.AF.UnitsOfMeasure;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFAttribute : IAFAttribute
    {
        readonly OSIsoft.AF.Asset.AFAttribute real;

        /// <summary>
        /// The only way to create this wrapper. A null attribute gives null rather than a wrapper
        /// around null.
        /// </summary>
        public static AFAttribute wrap(OSIsoft.AF.Asset.AFAttribute _real)
        {
            return _real == null
                       ? null
                       : new AFAttribute(_real);


        } // static wrap


        private AFAttribute(OSIsoft.AF.Asset.AFAttribute _real)
        {
            this.real = _real;

        } // constructor


        public Guid ID => this.real.ID;

        public string UniqueId => this.real.UniqueID;


        public bool IsConfigurationItem => this.real.IsConfigurationItem;


        public bool IsDeleted => this.real.IsDeleted;


        /// <summary>
        /// Passes this wrapper, not the raw attribute, to the shared versioning helper. The same
        /// applies to IsHidden, SourceUOM and DisplayDigits.
        /// </summary>
        public bool IsExcluded => piVersioningUtilities.IsExcluded(this);


        public bool IsHidden => piVersioningUtilities.IsHidden(this);


        public string Name => this.real.Name;


        public string Description => this.real.Description;


        public string CategoriesString => this.real.CategoriesString;


        /// <summary>
        /// Builds a new PISystem wrapper on each read, without the null check used by DataReference
        /// and DefaultUOM.
        /// </summary>
        public IPISystem PISystem => new PISystem(this.real.PISystem);


        /// <summary>
        /// The explicit cast throws InvalidCastException when the owning base element is not an
        /// AFElement.
        /// </summary>
        public IAFBaseElement Element => PIUtilities.GetAFElement((OSIsoft.AF.Asset.AFElement)this.real.Element);


        public IAFAttributes Attributes => new AFAttributes(this.real.Attributes);


        /// <summary>
        /// DataReference, DataReferencePlugIn and DefaultUOM map a null underlying value to null
        /// instead of wrapping it.
        /// </summary>
        public IAFDataReference DataReference => this.real.DataReference == null
                                                     ? null
                                                     : new AFDataReference(this.real.DataReference);

        public IAFPlugIn DataReferencePlugIn => this.real.DataReferencePlugIn == null
                                                    ? null
                                                    : new AFPlugIn(this.real.DataReferencePlugIn);

        public IUOM DefaultUOM => this.real.DefaultUOM == null
            ? null
            : new UOM(this.real.DefaultUOM);

        public IUOM SourceUOM => piVersioningUtilities.SourceUOM(this);


        public IAFData Data => new AFData(this.real.Data);


        public AFDataMethods SupportedDataMethods => this.real.SupportedDataMethods;


        public int DisplayDigits => piVersioningUtilities.DisplayDigits(this);


        public OSIsoft.AF.Asset.AFValue GetValue()
        {
            return this.real.GetValue();

        } // method GetValue


        public OSIsoft.AF.Asset.AFValue GetValue(AFTime time)
        {
            return this.real.GetValue(time);

        } // method GetValue


        public OSIsoft.AF.Asset.AFValue GetValue(AFTimeRange timeRange)
        {
            return this.real.GetValue(timeRange);

        } // method GetValue


        /// <summary>
        /// Null is passed as the third argument, so only the time range and count shape the
        /// request.
        /// </summary>
        public OSIsoft.AF.Asset.AFValues GetValues(AFTimeRange timeRange, int numberOfValues)
        {
            return this.real.GetValues(timeRange, numberOfValues, null);

        } // method GetValues


        public OSIsoft.AF.Asset.AFValue RecordedValue(AFTime time)
        {
            // AtOrBefore returns the recorded value at the given time or, if there is none, the
            // nearest earlier one.
            return this.real.Data.RecordedValue(time, AFRetrievalMode.AtOrBefore, null);

        } // method RecordedValue


        public string GetPath()
        {
            return this.real.GetPath();

        } // method GetPath


        public bool Step => this.real.Step;


        /// <summary>
        /// A missing PI point stays null. Otherwise PIUtilities builds the wrapper.
        /// </summary>
        public IPIPoint PIPoint => this.real.PIPoint == null ? null : PIUtilities.GetPIPoint(this.real.PIPoint);


        public OSIsoft.AF.Asset.AFAttribute Real => this.real;


        public Type Type => this.real.Type;


        public object TypeQualifier => this.real.TypeQualifier;

        /// <summary>
        /// Static, so every attribute wrapper shares one helper instance.
        /// </summary>
        private static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();
    } // class AFAttribute
} // wrapper namespace
