#pragma warning disable 1591

namespace DataAccessServiceClients.WCFTimeSeries {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IWCFTimeSeriesFault", Namespace="http://Honeywell.MES.Service")]
    public partial class IWCFTimeSeriesFault : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string MessageField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BrowseTagDetails", Namespace="http://Honeywell.MES.Service")]
    public partial class BrowseTagDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails[] TagDetailListField;
        
        private System.Collections.Generic.Dictionary<string, int> SearchIndexField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails[] TagDetailList {
            get {
                return this.TagDetailListField;
            }
            set {
                this.TagDetailListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.Generic.Dictionary<string, int> SearchIndex {
            get {
                return this.SearchIndexField;
            }
            set {
                this.SearchIndexField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeSeriesWriteValueList", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess.SubSystems.T" +
        "imeSeries.ITimeSeriesProvider")]
    public partial class TimeSeriesWriteValueList : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValue[] ValuesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteValue[] Values {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeSeriesWriteStatusList", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess.SubSystems.T" +
        "imeSeries.ITimeSeriesProvider")]
    public partial class TimeSeriesWriteStatusList : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatus[] StatusesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataAccessServiceClients.WCFTimeSeries.TimeSeriesWriteStatus[] Statuses {
            get {
                return this.StatusesField;
            }
            set {
                this.StatusesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSupportedAggregationsRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string ItemKey;
        
        public GetSupportedAggregationsRequestMessage() {
        }
        
        public GetSupportedAggregationsRequestMessage(string ItemKey) {
            this.ItemKey = ItemKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSupportedAggregationsResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string[] SupportedAggregations;
        
        public GetSupportedAggregationsResponseMessage() {
        }
        
        public GetSupportedAggregationsResponseMessage(string[] SupportedAggregations) {
            this.SupportedAggregations = SupportedAggregations;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTimeSeriesValuesRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.WCFTimeSeries.GetTimeSeriesValueFilter Filter;
        
        public GetTimeSeriesValuesRequestMessage() {
        }
        
        public GetTimeSeriesValuesRequestMessage(DataAccessServiceClients.WCFTimeSeries.GetTimeSeriesValueFilter Filter) {
            this.Filter = Filter;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTimeSeriesValuesResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList[] TimeSeriesValueLists;
        
        public GetTimeSeriesValuesResponseMessage() {
        }
        
        public GetTimeSeriesValuesResponseMessage(DataAccessServiceClients.WCFTimeSeries.TimeSeriesValueList[] TimeSeriesValueLists) {
            this.TimeSeriesValueLists = TimeSeriesValueLists;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindTagsRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.WCFTimeSeries.FindTagFilter[] FindTagFilterList;
        
        public FindTagsRequestMessage() {
        }
        
        public FindTagsRequestMessage(DataAccessServiceClients.WCFTimeSeries.FindTagFilter[] FindTagFilterList) {
            this.FindTagFilterList = FindTagFilterList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindTagsResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails[] TagDetailList;
        
        public FindTagsResponseMessage() {
        }
        
        public FindTagsResponseMessage(DataAccessServiceClients.WCFTimeSeries.TimeSeriesTagDetails[] TagDetailList) {
            this.TagDetailList = TagDetailList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BrowseTagsRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter[] BrowseTagsFilterList;
        
        public BrowseTagsRequestMessage() {
        }
        
        public BrowseTagsRequestMessage(DataAccessServiceClients.WCFTimeSeries.BrowseTagsFilter[] BrowseTagsFilterList) {
            this.BrowseTagsFilterList = BrowseTagsFilterList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BrowseTagsResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.WCFTimeSeries.BrowseTagDetails TagDetails;
        
        public BrowseTagsResponseMessage() {
        }
        
        public BrowseTagsResponseMessage(DataAccessServiceClients.WCFTimeSeries.BrowseTagDetails TagDetails) {
            this.TagDetails = TagDetails;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IWCFTimeSeriesChannel : DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeries, System.ServiceModel.IClientChannel {
    }
}

#pragma warning restore 1591
