using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// One identity mapping: the data ID of the mapped identity and the datasource that provides it.
    /// </summary>
    [DataContract]
    public class IdentityMappingV1 : IEquatable<IdentityMappingV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets MappedIdentityDataId
        /// </summary>
        [DataMember(Name="mappedIdentityDataId", EmitDefaultValue=false)]
        public string MappedIdentityDataId { get; set; }

        /// <summary>
        /// Gets or Sets ProviderDatasourceClass
        /// </summary>
        [DataMember(Name="providerDatasourceClass", EmitDefaultValue=false)]
        public string ProviderDatasourceClass { get; set; }

        /// <summary>
        /// Gets or Sets ProviderDatasourceId
        /// </summary>
        [DataMember(Name="providerDatasourceId", EmitDefaultValue=false)]
        public string ProviderDatasourceId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityMappingV1" /> class.
        /// </summary>
        public IdentityMappingV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityMappingV1" /> class.
        /// </summary>
        /// <param name="MappedIdentityDataId">MappedIdentityDataId.</param>
        /// <param name="ProviderDatasourceClass">ProviderDatasourceClass.</param>
        /// <param name="ProviderDatasourceId">ProviderDatasourceId.</param>
        public IdentityMappingV1(string MappedIdentityDataId = null, string ProviderDatasourceClass = null, string ProviderDatasourceId = null)
        {
            this.MappedIdentityDataId = MappedIdentityDataId;
            this.ProviderDatasourceClass = ProviderDatasourceClass;
            this.ProviderDatasourceId = ProviderDatasourceId;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class IdentityMappingV1 {\n");
            sb.Append("  MappedIdentityDataId: ").Append(MappedIdentityDataId).Append("\n");
            sb.Append("  ProviderDatasourceClass: ").Append(ProviderDatasourceClass).Append("\n");
            sb.Append("  ProviderDatasourceId: ").Append(ProviderDatasourceId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as IdentityMappingV1);
        }

        /// <summary>
        /// Returns true if IdentityMappingV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of IdentityMappingV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(IdentityMappingV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.MappedIdentityDataId == other.MappedIdentityDataId ||
                    this.MappedIdentityDataId != null &&
                    this.MappedIdentityDataId.Equals(other.MappedIdentityDataId)
                ) && 
                (
                    this.ProviderDatasourceClass == other.ProviderDatasourceClass ||
                    this.ProviderDatasourceClass != null &&
                    this.ProviderDatasourceClass.Equals(other.ProviderDatasourceClass)
                ) && 
                (
                    this.ProviderDatasourceId == other.ProviderDatasourceId ||
                    this.ProviderDatasourceId != null &&
                    this.ProviderDatasourceId.Equals(other.ProviderDatasourceId)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = 41;
                if (this.MappedIdentityDataId != null)
                    hash = hash * 59 + this.MappedIdentityDataId.GetHashCode();
                if (this.ProviderDatasourceClass != null)
                    hash = hash * 59 + this.ProviderDatasourceClass.GetHashCode();
                if (this.ProviderDatasourceId != null)
                    hash = hash * 59 + this.ProviderDatasourceId.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }

}
