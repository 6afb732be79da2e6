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
    /// The list of identities a user group maps to.
    /// </summary>
    [DataContract]
    public class IdentityMappingListV1 : IEquatable<IdentityMappingListV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Mappings
        /// </summary>
        [DataMember(Name="mappings", EmitDefaultValue=false)]
        public List<IdentityMappingV1> Mappings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityMappingListV1" /> class.
        /// </summary>
        public IdentityMappingListV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityMappingListV1" /> class.
        /// </summary>
        /// <param name="Mappings">Mappings.</param>
        public IdentityMappingListV1(List<IdentityMappingV1> Mappings = null)
        {
            this.Mappings = Mappings;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class IdentityMappingListV1 {\n");
            sb.Append("  Mappings: ").Append(Mappings).Append("\n");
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
            return this.Equals(obj as IdentityMappingListV1);
        }

        /// <summary>
        /// Returns true if IdentityMappingListV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of IdentityMappingListV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(IdentityMappingListV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Mappings == other.Mappings ||
                    this.Mappings != null &&
                    other.Mappings != null &&
                    this.Mappings.SequenceEqual(other.Mappings)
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
                if (this.Mappings != null)
                    foreach (var item in this.Mappings)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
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
