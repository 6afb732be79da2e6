#pragma warning disable 1591

namespace DataAccessServiceClients.WCFTimeSeries {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeSeriesWriteValue", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess.SubSystems.T" +
        "imeSeries.ITimeSeriesProvider")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IWCFTimeSeriesFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTimeSeriesValueFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FindTagFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FindTagFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesTagDetails[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagsFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagsFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InterpolationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeRangeBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValueList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HistorianQuality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Quality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatusList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatus[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchPolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SupportedFacets))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagPropertyNames[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagPropertyNames))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnitOfMeasurePolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, GetTimeSeriesValueFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesValueList[]>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteValueList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteStatusList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, int>))]
    public partial class TimeSeriesWriteValue : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.TimeSpan DurationField;
        
        private HistorianQuality HistorianQualityField;
        
        private Quality QualityField;
        
        private System.DateTime TimestampField;
        
        private object ValueField;
        
        private System.Nullable<int> ConfidenceField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Duration {
            get {
                return this.DurationField;
            }
            set {
                this.DurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HistorianQuality HistorianQuality {
            get {
                return this.HistorianQualityField;
            }
            set {
                this.HistorianQualityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Quality Quality {
            get {
                return this.QualityField;
            }
            set {
                this.QualityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<int> Confidence {
            get {
                return this.ConfidenceField;
            }
            set {
                this.ConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeSeriesWriteStatus", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess.SubSystems.T" +
        "imeSeries.ITimeSeriesProvider")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IWCFTimeSeriesFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTimeSeriesValueFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FindTagFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FindTagFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesTagDetails[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagsFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagsFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InterpolationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeRangeBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValueList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HistorianQuality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Quality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatusList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatus[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchPolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SupportedFacets))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagPropertyNames[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagPropertyNames))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnitOfMeasurePolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, GetTimeSeriesValueFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesValueList[]>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteValueList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteStatusList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, int>))]
    public partial class TimeSeriesWriteStatus : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DescriptionField;
        
        private string DetailField;
        
        private int NumberField;
        
        private System.DateTime TimestampField;
        
        private object ValueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail {
            get {
                return this.DetailField;
            }
            set {
                this.DetailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyValue", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess.SubSystems.T" +
        "imeSeries.ITimeSeriesProvider")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IWCFTimeSeriesFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTimeSeriesValueFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FindTagFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FindTagFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesTagDetails[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagsFilter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagsFilter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BrowseTagDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InterpolationType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeRangeBehavior))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValueList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HistorianQuality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Quality))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValueList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatusList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatus[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeSeriesWriteStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchPolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyValue[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SupportedFacets))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagPropertyNames[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TagPropertyNames))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnitOfMeasurePolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, GetTimeSeriesValueFilter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesValueList[]>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteValueList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, TimeSeriesWriteStatusList>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, int>))]
    public partial class PropertyValue : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private SupportedFacets PropertyNameField;
        
        private object ValueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SupportedFacets PropertyName {
            get {
                return this.PropertyNameField;
            }
            set {
                this.PropertyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BatchGetTimeSeriesValuesRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.GetTimeSeriesValueFilter> Filters;
        
        public BatchGetTimeSeriesValuesRequestMessage() {
        }
        
        public BatchGetTimeSeriesValuesRequestMessage(System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.GetTimeSeriesValueFilter> Filters) {
            this.Filters = Filters;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BatchGetTimeSeriesValuesResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList[]> TimeSeriesValueLists;
        
        public BatchGetTimeSeriesValuesResponseMessage() {
        }
        
        public BatchGetTimeSeriesValuesResponseMessage(System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList[]> TimeSeriesValueLists) {
            this.TimeSeriesValueLists = TimeSeriesValueLists;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WriteTimeSeriesValuesRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValueList> TimeSeriesTagWriteValueList;
        
        public WriteTimeSeriesValuesRequestMessage() {
        }
        
        public WriteTimeSeriesValuesRequestMessage(System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValueList> TimeSeriesTagWriteValueList) {
            this.TimeSeriesTagWriteValueList = TimeSeriesTagWriteValueList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WriteTimeSeriesValuesResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatusList> TimeSeriesWriteStatusLists;
        
        public WriteTimeSeriesValuesResponseMessage() {
        }
        
        public WriteTimeSeriesValuesResponseMessage(System.Collections.Generic.Dictionary<string, DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatusList> TimeSeriesWriteStatusLists) {
            this.TimeSeriesWriteStatusLists = TimeSeriesWriteStatusLists;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WCFTimeSeriesClient : System.ServiceModel.ClientBase<IWCFTimeSeries>, IWCFTimeSeries {
        
        public WCFTimeSeriesClient() {
        }
        
        public WCFTimeSeriesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WCFTimeSeriesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WCFTimeSeriesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WCFTimeSeriesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DataAccessServiceClients.WCFTimeSeries.GetSupportedAggregationsResponseMessage GetSupportedAggregations(DataAccessServiceClients.WCFTimeSeries.GetSupportedAggregationsRequestMessage request) {
            return base.Channel.GetSupportedAggregations(request);
        }
        
        public DataAccessServiceClients.WCFTimeSeries.GetTimeSeriesValuesResponseMessage GetTimeSeriesValues(DataAccessServiceClients.WCFTimeSeries.GetTimeSeriesValuesRequestMessage request) {
            return base.Channel.GetTimeSeriesValues(request);
        }
        
        public DataAccessServiceClients.WCFTimeSeries.BatchGetTimeSeriesValuesResponseMessage BatchGetTimeSeriesValues(DataAccessServiceClients.WCFTimeSeries.BatchGetTimeSeriesValuesRequestMessage request) {
            return base.Channel.BatchGetTimeSeriesValues(request);
        }
        
        public DataAccessServiceClients.WCFTimeSeries.WriteTimeSeriesValuesResponseMessage WriteTimeSeriesValues(DataAccessServiceClients.WCFTimeSeries.WriteTimeSeriesValuesRequestMessage request) {
            return base.Channel.WriteTimeSeriesValues(request);
        }
        
        public DataAccessServiceClients.WCFTimeSeries.FindTagsResponseMessage FindTags(DataAccessServiceClients.WCFTimeSeries.FindTagsRequestMessage request) {
            return base.Channel.FindTags(request);
        }
        
        public DataAccessServiceClients.WCFTimeSeries.BrowseTagsResponseMessage BrowseTags(DataAccessServiceClients.WCFTimeSeries.BrowseTagsRequestMessage request) {
            return base.Channel.BrowseTags(request);
        }
    }
}
namespace DataAccessServiceClients.MasterDataAccessService
{
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.Runtime.Serialization.DataContractAttribute(Name="DataAccessService", Namespace="http://Honeywell.MES.Service")]
   public partial class DataAccessService : object, System.Runtime.Serialization.IExtensibleDataObject
   {

      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

      private string DataAccessInstanceNameField;

      private string[] EntitySetNamesField;

      private string ServiceTypeField;

      private string[] TagSourcesField;

      private string UrlField;

      private TagSourceDetail[] TagSourceDetailsField;

      private EntitySetDetail[] EntitySetDetailsField;

      private string ExternalUrlField;

      public System.Runtime.Serialization.ExtensionDataObject ExtensionData
      {
         get
         {
            return this.extensionDataField;
         }
         set
         {
            this.extensionDataField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
      public string DataAccessInstanceName
      {
         get
         {
            return this.DataAccessInstanceNameField;
         }
         set
         {
            this.DataAccessInstanceNameField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
      public string[] EntitySetNames
      {
         get
         {
            return this.EntitySetNamesField;
         }
         set
         {
            this.EntitySetNamesField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
      public string ServiceType
      {
         get
         {
            return this.ServiceTypeField;
         }
         set
         {
            this.ServiceTypeField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute()]
      public string[] TagSources
      {
         get
         {
            return this.TagSourcesField;
         }
         set
         {
            this.TagSourcesField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
      public string Url
      {
         get
         {
            return this.UrlField;
         }
         set
         {
            this.UrlField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
      public TagSourceDetail[] TagSourceDetails
      {
         get
         {
            return this.TagSourceDetailsField;
         }
         set
         {
            this.TagSourceDetailsField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
      public EntitySetDetail[] EntitySetDetails
      {
         get
         {
            return this.EntitySetDetailsField;
         }
         set
         {
            this.EntitySetDetailsField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
      public string ExternalUrl
      {
         get
         {
            return this.ExternalUrlField;
         }
         set
         {
            this.ExternalUrlField = value;
         }
      }
    }
}

#pragma warning restore 1591
