namespace DataAccessServiceClients.IntuitionDataSource {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Honeywell.MES.Service", ConfigurationName="DataAccessServiceClients.IntuitionDataSource.IIntuitionDataSource")]
    public interface IIntuitionDataSource {
        
        // CODEGEN: Generating message contract since the operation GetEntities is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IIntuitionDataSource/GetEntities", ReplyAction="http://Honeywell.MES.Service/IIntuitionDataSource/GetEntitiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.IntuitionDataSource.IntuitionDataSourceFault), Action="http://Honeywell.MES.Service/IIntuitionDataSource/GetEntitiesIntuitionDataSourceFaultFault", Name="IntuitionDataSourceFault")]
        GetEntitiesResponseMessage GetEntities(GetEntitiesRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation GetReferencePropertyValue is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IIntuitionDataSource/GetReferencePropertyValue", ReplyAction="http://Honeywell.MES.Service/IIntuitionDataSource/GetReferencePropertyValueResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.IntuitionDataSource.IntuitionDataSourceFault), Action="http://Honeywell.MES.Service/IIntuitionDataSource/GetReferencePropertyValueIntuitionDataSour" +
            "ceFaultFault", Name="IntuitionDataSourceFault")]
        GetReferencePropertyValueResponseMessage GetReferencePropertyValue(GetReferencePropertyValueRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation GetEntityTypesResources is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://Honeywell.MES.Service/IIntuitionDataSource/GetEntityTypesResources", ReplyAction="http://Honeywell.MES.Service/IIntuitionDataSource/GetEntityTypesResourcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.IntuitionDataSource.IntuitionDataSourceFault), Action="http://Honeywell.MES.Service/IIntuitionDataSource/GetEntityTypesResourcesIntuitionDataS" +
            "ourceFaultFault", Name="IntuitionDataSourceFault")]
        GetEntityTypesResourcesResponseMessage GetEntityTypesResources(GetEntityTypesResourcesRequestMessage request);
    }
}
