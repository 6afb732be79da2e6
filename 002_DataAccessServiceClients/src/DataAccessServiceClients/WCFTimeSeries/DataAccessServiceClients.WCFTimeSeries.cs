namespace DataAccessServiceClients.WCFTimeSeries {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTimeSeriesValueFilter", Namespace="http://Honeywell.MES.Service")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.FindTagFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.FindTagFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.BrowseTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.InterpolationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeRangeBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.HistorianQuality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.Quality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatusList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatus[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.SearchPolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.PropertyValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.PropertyValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.SupportedFacets))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TagPropertyNames[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TagPropertyNames))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.UnitOfMeasurePolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, GetTimeSeriesValueFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesValueList[]>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteValueList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteStatusList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, int>))]
    public class GetTimeSeriesValueFilter : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string[] ItemKeysField;
        
        private object StartTimeField;
        
        private object EndTimeField;
        
        private string AggregationMethodField;
        
        private object ProcessingIntervalField;
        
        private int MaxIntervalsField;
        
        private bool IncludesBoundsField;
        
        private int MaxRowsField;
        
        private System.Nullable<DataAccessServiceClients.WCFTimeSeries.InterpolationType> InterpolationTypeField;
        
        private System.Nullable<DataAccessServiceClients.WCFTimeSeries.TimeRangeBehavior> TimeRangeBehaviorField;
        
        private string UnitOfMeasureField;
        
        private DataAccessServiceClients.WCFTimeSeries.UnitOfMeasurePolicy UnitOfMeasurePolicyField;
        
        private string DefaultUnitOfMeasureField;
        
        private System.Nullable<System.DateTime> ClientTimeField;
        
        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        /// <value>The extension data.</value>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the item keys.
        /// </summary>
        /// <value>The item keys.</value>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string[] ItemKeys {
            get {
                return this.ItemKeysField;
            }
            set {
                this.ItemKeysField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                this.StartTimeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>The end time.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public object EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                this.EndTimeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the aggregation method.
        /// </summary>
        /// <value>The aggregation method.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string AggregationMethod {
            get {
                return this.AggregationMethodField;
            }
            set {
                this.AggregationMethodField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the processing interval.
        /// </summary>
        /// <value>The processing interval.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public object ProcessingInterval {
            get {
                return this.ProcessingIntervalField;
            }
            set {
                this.ProcessingIntervalField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the max intervals.
        /// </summary>
        /// <value>The max intervals.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int MaxIntervals {
            get {
                return this.MaxIntervalsField;
            }
            set {
                this.MaxIntervalsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the includes bounds.
        /// </summary>
        /// <value>The includes bounds.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool IncludesBounds {
            get {
                return this.IncludesBoundsField;
            }
            set {
                this.IncludesBoundsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the max rows.
        /// </summary>
        /// <value>The max rows.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int MaxRows {
            get {
                return this.MaxRowsField;
            }
            set {
                this.MaxRowsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the type of the interpolation.
        /// </summary>
        /// <value>The type of the interpolation.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<DataAccessServiceClients.WCFTimeSeries.InterpolationType> InterpolationType {
            get {
                return this.InterpolationTypeField;
            }
            set {
                this.InterpolationTypeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the time range behavior.
        /// </summary>
        /// <value>The time range behavior.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<DataAccessServiceClients.WCFTimeSeries.TimeRangeBehavior> TimeRangeBehavior {
            get {
                return this.TimeRangeBehaviorField;
            }
            set {
                this.TimeRangeBehaviorField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the unit of measure.
        /// </summary>
        /// <value>The unit of measure.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string UnitOfMeasure {
            get {
                return this.UnitOfMeasureField;
            }
            set {
                this.UnitOfMeasureField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the unit of measure policy.
        /// </summary>
        /// <value>The unit of measure policy.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public DataAccessServiceClients.WCFTimeSeries.UnitOfMeasurePolicy UnitOfMeasurePolicy {
            get {
                return this.UnitOfMeasurePolicyField;
            }
            set {
                this.UnitOfMeasurePolicyField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the default unit of measure.
        /// </summary>
        /// <value>The default unit of measure.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string DefaultUnitOfMeasure {
            get {
                return this.DefaultUnitOfMeasureField;
            }
            set {
                this.DefaultUnitOfMeasureField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the client time.
        /// </summary>
        /// <value>The client time.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Nullable<System.DateTime> ClientTime {
            get {
                return this.ClientTimeField;
            }
            set {
                this.ClientTimeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FindTagFilter", Namespace="http://Honeywell.MES.Service")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter))]
    public class FindTagFilter : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string TagSourceField;
        
        private string[] NamePatternsField;

        private System.Collections.Generic.Dictionary<string, object> ContextFiltersField;
        
        private bool IsPatternMatchField;
        
        private System.Nullable<int> MaxCountField;
        
        private System.Nullable<DataAccessServiceClients.WCFTimeSeries.SearchPolicy> SearchCriteriaField;
        
        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        /// <value>The extension data.</value>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the tag source.
        /// </summary>
        /// <value>The tag source.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TagSource {
            get {
                return this.TagSourceField;
            }
            set {
                this.TagSourceField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name patterns.
        /// </summary>
        /// <value>The name patterns.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string[] NamePatterns {
            get {
                return this.NamePatternsField;
            }
            set {
                this.NamePatternsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the context filters.
        /// </summary>
        /// <value>The context filters.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Collections.Generic.Dictionary<string, object> ContextFilters {
            get {
                return this.ContextFiltersField;
            }
            set {
                this.ContextFiltersField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is pattern match.
        /// </summary>
        /// <value><c>true</c> if this instance is pattern match; otherwise, <c>false</c>.</value>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsPatternMatch {
            get {
                return this.IsPatternMatchField;
            }
            set {
                this.IsPatternMatchField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the max count.
        /// </summary>
        /// <value>The max count.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<int> MaxCount {
            get {
                return this.MaxCountField;
            }
            set {
                this.MaxCountField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the search criteria.
        /// </summary>
        /// <value>The search criteria.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<DataAccessServiceClients.WCFTimeSeries.SearchPolicy> SearchCriteria {
            get {
                return this.SearchCriteriaField;
            }
            set {
                this.SearchCriteriaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeSeriesTagDetails", Namespace="http://Honeywell.MES.Service")]
    public class TimeSeriesTagDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private string LabelField;
        
        private string TypeField;
        
        private DataAccessServiceClients.WCFTimeSeries.TimeRangeBehavior TimeRangeBehaviorField;
        
        private string UnitOfMeasureField;
        
        private System.Collections.Generic.Dictionary<string, object> AttributesField;
        
        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        /// <value>The extension data.</value>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                this.LabelField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the time range behavior.
        /// </summary>
        /// <value>The time range behavior.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public DataAccessServiceClients.WCFTimeSeries.TimeRangeBehavior TimeRangeBehavior {
            get {
                return this.TimeRangeBehaviorField;
            }
            set {
                this.TimeRangeBehaviorField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the unit of measure.
        /// </summary>
        /// <value>The unit of measure.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string UnitOfMeasure {
            get {
                return this.UnitOfMeasureField;
            }
            set {
                this.UnitOfMeasureField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Collections.Generic.Dictionary<string, object> Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BrowseTagsFilter", Namespace="http://Honeywell.MES.Service")]
    public class BrowseTagsFilter : DataAccessServiceClients.WCFTimeSeries.FindTagFilter {
        
        private int SearchIndexField;
        
        private DataAccessServiceClients.WCFTimeSeries.PropertyValue[] FacetSearchField;
        
        private DataAccessServiceClients.WCFTimeSeries.TagPropertyNames[] TagPropertyNamesField;
        
        /// <summary>
        /// Gets or sets the index of the search.
        /// </summary>
        /// <value>The index of the search.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SearchIndex {
            get {
                return this.SearchIndexField;
            }
            set {
                this.SearchIndexField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the facet search.
        /// </summary>
        /// <value>The facet search.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public DataAccessServiceClients.WCFTimeSeries.PropertyValue[] FacetSearch {
            get {
                return this.FacetSearchField;
            }
            set {
                this.FacetSearchField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the tag property names.
        /// </summary>
        /// <value>The tag property names.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public DataAccessServiceClients.WCFTimeSeries.TagPropertyNames[] TagPropertyNames {
            get {
                return this.TagPropertyNamesField;
            }
            set {
                this.TagPropertyNamesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeSeriesValueList", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess.SubSystems.TimeSeries.ITim" +
        "eSeriesProvider")]
    public class TimeSeriesValueList : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ErrorInformationField;
        
        private string ItemKeyField;
        
        private bool SourceConvertedUOMField;
        
        private string UnitOfMeasureField;
        
        private DataAccessServiceClients.WCFTimeSeries.TimeSeriesValue[] ValuesField;
        
        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        /// <value>The extension data.</value>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the error information.
        /// </summary>
        /// <value>The error information.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorInformation {
            get {
                return this.ErrorInformationField;
            }
            set {
                this.ErrorInformationField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the item key.
        /// </summary>
        /// <value>The item key.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemKey {
            get {
                return this.ItemKeyField;
            }
            set {
                this.ItemKeyField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether [source converted uom].
        /// </summary>
        /// <value><c>true</c> if [source converted uom]; otherwise, <c>false</c>.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SourceConvertedUOM {
            get {
                return this.SourceConvertedUOMField;
            }
            set {
                this.SourceConvertedUOMField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the unit of measure.
        /// </summary>
        /// <value>The unit of measure.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitOfMeasure {
            get {
                return this.UnitOfMeasureField;
            }
            set {
                this.UnitOfMeasureField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        /// <value>The values.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataAccessServiceClients.WCFTimeSeries.TimeSeriesValue[] Values {
            get {
                return this.ValuesField;
            }
            set {
                this.ValuesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeSeriesValue", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess.SubSystems.TimeSeries.ITim" +
        "eSeriesProvider")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.GetTimeSeriesValueFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.FindTagFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.FindTagFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.BrowseTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.InterpolationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeRangeBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.HistorianQuality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.Quality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatusList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatus[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.SearchPolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.PropertyValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.PropertyValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.SupportedFacets))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TagPropertyNames[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.TagPropertyNames))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.UnitOfMeasurePolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, GetTimeSeriesValueFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesValueList[]>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteValueList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteStatusList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, int>))]
    public class TimeSeriesValue : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.TimeSpan DurationField;
        
        private string ErrorInformationField;
        
        private DataAccessServiceClients.WCFTimeSeries.HistorianQuality HistorianQualityField;
        
        private DataAccessServiceClients.WCFTimeSeries.Quality QualityField;
        
        private System.DateTime TimestampField;
        
        private object ValueField;
        
        private System.Nullable<int> ConfidenceField;
        
        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        /// <value>The extension data.</value>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Duration {
            get {
                return this.DurationField;
            }
            set {
                this.DurationField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the error information.
        /// </summary>
        /// <value>The error information.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorInformation {
            get {
                return this.ErrorInformationField;
            }
            set {
                this.ErrorInformationField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the historian quality.
        /// </summary>
        /// <value>The historian quality.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataAccessServiceClients.WCFTimeSeries.HistorianQuality HistorianQuality {
            get {
                return this.HistorianQualityField;
            }
            set {
                this.HistorianQualityField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the quality.
        /// </summary>
        /// <value>The quality.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataAccessServiceClients.WCFTimeSeries.Quality Quality {
            get {
                return this.QualityField;
            }
            set {
                this.QualityField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        /// <value>The timestamp.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the confidence.
        /// </summary>
        /// <value>The confidence.</value>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<int> Confidence {
            get {
                return this.ConfidenceField;
            }
            set {
                this.ConfidenceField = value;
            }
        }
    }
}
