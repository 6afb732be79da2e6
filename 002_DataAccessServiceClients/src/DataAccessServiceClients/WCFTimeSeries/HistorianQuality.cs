namespace DataAccessServiceClients.WCFTimeSeries {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistorianQuality", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAcces" +
        "s.SubSystems.TimeSeries.ITimeSeriesProvider")]
    [System.FlagsAttribute()]
    public enum HistorianQuality : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Raw = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Calculated = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interpolated = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Partial = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExtraData = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiValue = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoData = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Conversion = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataLost = 256,
    }
}
