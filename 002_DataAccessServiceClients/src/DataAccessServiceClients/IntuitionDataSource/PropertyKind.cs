namespace DataAccessServiceClients.IntuitionDataSource {
    using System.Runtime.Serialization;
    
    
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
}
