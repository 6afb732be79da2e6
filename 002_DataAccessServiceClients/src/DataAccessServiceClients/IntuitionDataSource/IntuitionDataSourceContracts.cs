#pragma warning disable 1591

namespace DataAccessServiceClients.IntuitionDataSource {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IntuitionDataSourceFault", Namespace="http://Honeywell.MES.Service")]
    public partial class IntuitionDataSourceFault : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntitiesRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string EntitySet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=1)]
        public string Query;
        
        public GetEntitiesRequestMessage() {
        }
        
        public GetEntitiesRequestMessage(string EntitySet, string Query) {
            this.EntitySet = EntitySet;
            this.Query = Query;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntitiesResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string Entities;
        
        public GetEntitiesResponseMessage() {
        }
        
        public GetEntitiesResponseMessage(string Entities) {
            this.Entities = Entities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetReferencePropertyValueRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string EntitySet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=1)]
        public string Key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=2)]
        public string PropertyName;
        
        public GetReferencePropertyValueRequestMessage() {
        }
        
        public GetReferencePropertyValueRequestMessage(string EntitySet, string Key, string PropertyName) {
            this.EntitySet = EntitySet;
            this.Key = Key;
            this.PropertyName = PropertyName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetReferencePropertyValueResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string Value;
        
        public GetReferencePropertyValueResponseMessage() {
        }
        
        public GetReferencePropertyValueResponseMessage(string Value) {
            this.Value = Value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityTypesResourcesRequestMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string EntitySet;
        
        public GetEntityTypesResourcesRequestMessage() {
        }
        
        public GetEntityTypesResourcesRequestMessage(string EntitySet) {
            this.EntitySet = EntitySet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityTypesResourcesResponseMessage {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Honeywell.MES.Service", Order=0)]
        public string[] Resources;
        
        public GetEntityTypesResourcesResponseMessage() {
        }
        
        public GetEntityTypesResourcesResponseMessage(string[] Resources) {
            this.Resources = Resources;
        }
    }
    }

#pragma warning restore 1591
