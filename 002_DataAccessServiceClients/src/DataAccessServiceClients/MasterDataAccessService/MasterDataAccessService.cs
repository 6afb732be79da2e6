namespace DataAccessServiceClients.MasterDataAccessService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyKind", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAcces" +
        "s.Interfaces")]
    public enum PropertyKind : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Primitive = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Key = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reference = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetReference = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BindableTag = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SemanticUri = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypeKind", Namespace="http://schemas.datacontract.org/2004/07/Honeywell.Intuition.DataAccess" +
        ".Interfaces")]
    [System.FlagsAttribute()]
    public enum TypeKind : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Root = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Child = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hidden = 2,
    }
}
