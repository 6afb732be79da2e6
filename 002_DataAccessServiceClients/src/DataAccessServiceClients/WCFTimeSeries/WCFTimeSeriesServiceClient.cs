namespace DataAccessServiceClients.WCFTimeSeries {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Honeywell.MES.Service", ConfigurationName="DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeries")]
    public interface IWCFTimeSeries {
        
        // CODEGEN: Generating message contract since the operation GetSupportedAggregations is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IWCFTimeSeries/GetSupportedAggregations", ReplyAction="http://Honeywell.MES.Service/IWCFTimeSeries/GetSupportedAggregationsResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault), Action="http://Honeywell.MES.Service/IWCFTimeSeries/GetSupportedAggregationsWCFTimeSeriesF" +
            "aultFault", Name="IWCFTimeSeriesFault")]
        GetSupportedAggregationsResponseMessage GetSupportedAggregations(GetSupportedAggregationsRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation GetTimeSeriesValues is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IWCFTimeSeries/GetTimeSeriesValues", ReplyAction="http://Honeywell.MES.Service/IWCFTimeSeries/GetTimeSeriesValuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault), Action="http://Honeywell.MES.Service/IWCFTimeSeries/GetTimeSeriesValuesWCFTimeSeriesFaultFault" +
            "", Name="IWCFTimeSeriesFault")]
        GetTimeSeriesValuesResponseMessage GetTimeSeriesValues(GetTimeSeriesValuesRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation BatchGetTimeSeriesValues is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IWCFTimeSeries/BatchGetTimeSeriesValues", ReplyAction="http://Honeywell.MES.Service/IWCFTimeSeries/BatchGetTimeSeriesValuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault), Action="http://Honeywell.MES.Service/IWCFTimeSeries/BatchGetTimeSeriesValuesWCFTimeSeriesFaul" +
            "tFault", Name="IWCFTimeSeriesFault")]
        BatchGetTimeSeriesValuesResponseMessage BatchGetTimeSeriesValues(BatchGetTimeSeriesValuesRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation WriteTimeSeriesValues is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IWCFTimeSeries/WriteTimeSeriesValues", ReplyAction="http://Honeywell.MES.Service/IWCFTimeSeries/WriteTimeSeriesValuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault), Action="http://Honeywell.MES.Service/IWCFTimeSeries/WriteTimeSeriesValuesWCFTimeSeriesFaultF" +
            "ault", Name="IWCFTimeSeriesFault")]
        WriteTimeSeriesValuesResponseMessage WriteTimeSeriesValues(WriteTimeSeriesValuesRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation FindTags is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IWCFTimeSeries/FindTags", ReplyAction="http://Honeywell.MES.Service/IWCFTimeSeries/FindTagsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault), Action="http://Honeywell.MES.Service/IWCFTimeSeries/FindTagsWCFTimeSeriesFaultFault", Name="IWCFTimeSeriesFault")]
        FindTagsResponseMessage FindTags(FindTagsRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation BrowseTags is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IWCFTimeSeries/BrowseTags", ReplyAction="http://Honeywell.MES.Service/IWCFTimeSeries/BrowseTagsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.WCFTimeSeries.IWCFTimeSeriesFault), Action="http://Honeywell.MES.Service/IWCFTimeSeries/BrowseTagsWCFTimeSeriesFaultFault", Name="IWCFTimeSeriesFault")]
        BrowseTagsResponseMessage BrowseTags(BrowseTagsRequestMessage request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InterpolationType", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAc" +
        "cess.SubSystems.TimeSeries.ITimeSeriesProvider")]
    public enum InterpolationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Step = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Slope = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Quality", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAcce" +
        "ss.SubSystems.TimeSeries.ITimeSeriesProvider")]
    public enum Quality : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Good = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uncertain = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bad = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchPolicy", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.Dat" +
        "aAccess.SubSystems.TimeSeries.ITimeSeriesProvider")]
    public enum SearchPolicy : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contains = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartsWith = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EndsWith = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SupportedFacets", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition" +
        ".DataAccess.SubSystems.TimeSeries.ITimeSeriesProvider")]
    public enum SupportedFacets : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnitOfMeasure = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Type = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeRangeBehavior = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TagPropertyNames", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intu" +
        "ition.DataAccess.SubSystems.TimeSeries.ITimeSeriesProvider")]
    public enum TagPropertyNames : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Description = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnitOfMeasure = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Type = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeRangeBehavior = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeRangeBehavior", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuiti" +
        "on.DataAccess.SubSystems.TimeSeries.ITimeSeriesProvider")]
    [System.FlagsAttribute()]
    public enum TimeRangeBehavior : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sequenced = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiscretePoints = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnSequenced = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Aggregated = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitOfMeasurePolicy", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intu" +
        "ition.DataAccess.DataAccessPlugins.WCFTimeSeries")]
    public enum UnitOfMeasurePolicy : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlyUseSource = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlyUseDefault = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseSourceIfAvailable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AssignOutput = 3,
    }
}
