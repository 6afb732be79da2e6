#pragma warning disable 1591

namespace DataAccessServiceClients.MasterDataAccessService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataAccessServiceLocatorFault", Namespace="http://Honeywell.MES.Service")]
    public partial class DataAccessServiceLocatorFault : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TagSourceDetail", Namespace="http://Honeywell.MES.Service")]
    public partial class TagSourceDetail : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string TagSourceField;
        
        private string DescriptionField;
        
        private string ApplicationField;
        
        private string ConnectionNameField;
        
        private string PluginTypeField;
        
        private string[] ContextNamesField;
        
        private bool CanWriteField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TagSource {
            get {
                return this.TagSourceField;
            }
            set {
                this.TagSourceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Application {
            get {
                return this.ApplicationField;
            }
            set {
                this.ApplicationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ConnectionName {
            get {
                return this.ConnectionNameField;
            }
            set {
                this.ConnectionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string PluginType {
            get {
                return this.PluginTypeField;
            }
            set {
                this.PluginTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string[] ContextNames {
            get {
                return this.ContextNamesField;
            }
            set {
                this.ContextNamesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool CanWrite {
            get {
                return this.CanWriteField;
            }
            set {
                this.CanWriteField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntitySetDetail", Namespace="http://Honeywell.MES.Service")]
    public partial class EntitySetDetail : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string EntitySetField;
        
        private string ConnectionNameField;
        
        private string DescriptionField;
        
        private string ApplicationField;
        
        private string PluginTypeField;
        
        private bool IsHiddenField;
        
        private bool IsRootField;
        
        private EntityTypeDetail[] EntityTypesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntitySet {
            get {
                return this.EntitySetField;
            }
            set {
                this.EntitySetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string ConnectionName {
            get {
                return this.ConnectionNameField;
            }
            set {
                this.ConnectionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Application {
            get {
                return this.ApplicationField;
            }
            set {
                this.ApplicationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string PluginType {
            get {
                return this.PluginTypeField;
            }
            set {
                this.PluginTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsHidden {
            get {
                return this.IsHiddenField;
            }
            set {
                this.IsHiddenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool IsRoot {
            get {
                return this.IsRootField;
            }
            set {
                this.IsRootField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public EntityTypeDetail[] EntityTypes {
            get {
                return this.EntityTypesField;
            }
            set {
                this.EntityTypesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityTypeDetail", Namespace="http://Honeywell.MES.Service")]
    public partial class EntityTypeDetail : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string EntityTypeNameField;
        
        private EntityPropertyDetail[] PropertiesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityTypeName {
            get {
                return this.EntityTypeNameField;
            }
            set {
                this.EntityTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public EntityPropertyDetail[] Properties {
            get {
                return this.PropertiesField;
            }
            set {
                this.PropertiesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityPropertyDetail", Namespace="http://Honeywell.MES.Service")]
    public partial class EntityPropertyDetail : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string PropertyNameField;
        
        private string PropertyTypeField;
        
        private PropertyKind KindField;
        
        private string TargetSetField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PropertyName {
            get {
                return this.PropertyNameField;
            }
            set {
                this.PropertyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string PropertyType {
            get {
                return this.PropertyTypeField;
            }
            set {
                this.PropertyTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public PropertyKind Kind {
            get {
                return this.KindField;
            }
            set {
                this.KindField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string TargetSet {
            get {
                return this.TargetSetField;
            }
            set {
                this.TargetSetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServicesRequestMessage {
        
        public GetServicesRequestMessage() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServicesResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.MasterDataAccessService.DataAccessService[] DataAccessServiceInfo;
        
        public GetServicesResponseMessage() {
        }
        
        public GetServicesResponseMessage(DataAccessServiceClients.MasterDataAccessService.DataAccessService[] DataAccessServiceInfo) {
            this.DataAccessServiceInfo = DataAccessServiceInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ServicesByEntitySetRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string EntitySet;
        
        public ServicesByEntitySetRequestMessage() {
        }
        
        public ServicesByEntitySetRequestMessage(string EntitySet) {
            this.EntitySet = EntitySet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ServicesByEntitySetResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.MasterDataAccessService.DataAccessService[] DataAccessServiceInfo;
        
        public ServicesByEntitySetResponseMessage() {
        }
        
        public ServicesByEntitySetResponseMessage(DataAccessServiceClients.MasterDataAccessService.DataAccessService[] DataAccessServiceInfo) {
            this.DataAccessServiceInfo = DataAccessServiceInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityTypesRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string EntitySet;
        
        public GetEntityTypesRequestMessage() {
        }
        
        public GetEntityTypesRequestMessage(string EntitySet) {
            this.EntitySet = EntitySet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityTypesResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.MasterDataAccessService.EntityTypeDetail[] EntityTypes;
        
        public GetEntityTypesResponseMessage() {
        }
        
        public GetEntityTypesResponseMessage(DataAccessServiceClients.MasterDataAccessService.EntityTypeDetail[] EntityTypes) {
            this.EntityTypes = EntityTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ServicesByTagSourceRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string TagSource;
        
        public ServicesByTagSourceRequestMessage() {
        }
        
        public ServicesByTagSourceRequestMessage(string TagSource) {
            this.TagSource = TagSource;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ServicesByTagSourceResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public DataAccessServiceClients.MasterDataAccessService.DataAccessService[] DataAccessServiceInfo;
        
        public ServicesByTagSourceResponseMessage() {
        }
        
        public ServicesByTagSourceResponseMessage(DataAccessServiceClients.MasterDataAccessService.DataAccessService[] DataAccessServiceInfo) {
            this.DataAccessServiceInfo = DataAccessServiceInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface IDataAccessServiceLocatorChannel : DataAccessServiceClients.MasterDataAccessService.IDataAccessServiceLocator, System.ServiceModel.IClientChannel {
    }
}

#pragma warning restore 1591
