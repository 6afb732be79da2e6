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
    /// One page of capsules.
    /// </summary>
    [DataContract]
    public class CapsulesOutputV1 : IEquatable<CapsulesOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Capsules
        /// </summary>
        [DataMember(Name="capsules", EmitDefaultValue=false)]
        public List<CapsuleV1> Capsules { get; set; }

        /// <summary>
        /// Gets or Sets Next
        /// </summary>
        [DataMember(Name="next", EmitDefaultValue=false)]
        public string Next { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CapsulesOutputV1" /> class.
        /// </summary>
        public CapsulesOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CapsulesOutputV1" /> class.
        /// </summary>
        /// <param name="Capsules">Capsules.</param>
        /// <param name="Next">Next.</param>
        public CapsulesOutputV1(List<CapsuleV1> Capsules = null, string Next = null)
        {
            this.Capsules = Capsules;
            this.Next = Next;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class CapsulesOutputV1 {\n");
            sb.Append("  Capsules: ").Append(Capsules).Append("\n");
            sb.Append("  Next: ").Append(Next).Append("\n");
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
            return this.Equals(obj as CapsulesOutputV1);
        }

        /// <summary>
        /// Returns true if CapsulesOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of CapsulesOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(CapsulesOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Capsules == other.Capsules ||
                    this.Capsules != null &&
                    other.Capsules != null &&
                    this.Capsules.SequenceEqual(other.Capsules)
                ) && 
                (
                    this.Next == other.Next ||
                    this.Next != null &&
                    this.Next.Equals(other.Next)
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
                if (this.Capsules != null)
                    foreach (var item in this.Capsules)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.Next != null)
                    hash = hash * 59 + this.Next.GetHashCode();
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
