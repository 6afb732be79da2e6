namespace DataAccessServiceClients.MasterDataAccessService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Honeywell.MES.Service", ConfigurationName="DataAccessServiceClients.MasterDataAccessService.IDataAccessServiceLocator")]
    public interface IDataAccessServiceLocator {
        
        // CODEGEN: Generating message contract since the operation GetServices is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(ProtectionLevel=System.Net.Security.ProtectionLevel.None, Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/GetServices", ReplyAction="http://Honeywell.MES.Service/IDataAccessServiceLocator/GetServicesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.MasterDataAccessService.DataAccessServiceLocatorFault), Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/GetServicesDataAccessServiceLoc" +
            "atorFaultFault", Name="DataAccessServiceLocatorFault", ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        GetServicesResponseMessage GetServices(GetServicesRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation ServicesByEntitySet is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(ProtectionLevel=System.Net.Security.ProtectionLevel.None, Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/ServicesByEntitySet", ReplyAction="http://Honeywell.MES.Service/IDataAccessServiceLocator/ServicesByEntitySetR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.MasterDataAccessService.DataAccessServiceLocatorFault), Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/ServicesByEntitySetDataAccessS" +
            "erviceLocatorFaultFault", Name="DataAccessServiceLocatorFault", ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        ServicesByEntitySetResponseMessage ServicesByEntitySet(ServicesByEntitySetRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation GetEntityTypes is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(ProtectionLevel=System.Net.Security.ProtectionLevel.None, Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/GetEntityTypes", ReplyAction="http://Honeywell.MES.Service/IDataAccessServiceLocator/GetEntityTypesRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.MasterDataAccessService.DataAccessServiceLocatorFault), Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/GetEntityTypesDataAccessServiceL" +
            "ocatorFaultFault", Name="DataAccessServiceLocatorFault", ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        GetEntityTypesResponseMessage GetEntityTypes(GetEntityTypesRequestMessage request);
        
        // CODEGEN: Generating message contract since the operation ServicesByTagSource is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(ProtectionLevel=System.Net.Security.ProtectionLevel.None, Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/ServicesByTagSource", ReplyAction="http://Honeywell.MES.Service/IDataAccessServiceLocator/ServicesByTagSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DataAccessServiceClients.MasterDataAccessService.DataAccessServiceLocatorFault), Action="http://Honeywell.MES.Service/IDataAccessServiceLocator/ServicesByTagSourceDataAccessSer" +
            "viceLocatorFaultFault", Name="DataAccessServiceLocatorFault", ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        ServicesByTagSourceResponseMessage ServicesByTagSource(ServicesByTagSourceRequestMessage request);
    }
}
