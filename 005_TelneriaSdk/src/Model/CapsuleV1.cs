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
    /// A capsule: its start and end, and whether it is uncertain.
    /// </summary>
    [DataContract]
    public class CapsuleV1 : IEquatable<CapsuleV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets End
        /// </summary>
        [DataMember(Name="end", EmitDefaultValue=false)]
        public object End { get; set; }

        /// <summary>
        /// Gets or Sets IsUncertain
        /// </summary>
        [DataMember(Name="isUncertain", EmitDefaultValue=false)]
        public bool? IsUncertain { get; set; }

        /// <summary>
        /// Gets or Sets Start
        /// </summary>
        [DataMember(Name="start", EmitDefaultValue=false)]
        public object Start { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CapsuleV1" /> class.
        /// </summary>
        public CapsuleV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CapsuleV1" /> class.
        /// </summary>
        /// <param name="End">End.</param>
        /// <param name="IsUncertain">IsUncertain.</param>
        /// <param name="Start">Start.</param>
        public CapsuleV1(object End = null, bool? IsUncertain = null, object Start = null)
        {
            this.End = End;
            this.IsUncertain = IsUncertain;
            this.Start = Start;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class CapsuleV1 {\n");
            sb.Append("  End: ").Append(End).Append("\n");
            sb.Append("  IsUncertain: ").Append(IsUncertain).Append("\n");
            sb.Append("  Start: ").Append(Start).Append("\n");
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
            return this.Equals(obj as CapsuleV1);
        }

        /// <summary>
        /// Returns true if CapsuleV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of CapsuleV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(CapsuleV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.End == other.End ||
                    this.End != null &&
                    this.End.Equals(other.End)
                ) && 
                (
                    this.IsUncertain == other.IsUncertain ||
                    this.IsUncertain != null &&
                    this.IsUncertain.Equals(other.IsUncertain)
                ) && 
                (
                    this.Start == other.Start ||
                    this.Start != null &&
                    this.Start.Equals(other.Start)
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
                if (this.End != null)
                    hash = hash * 59 + this.End.GetHashCode();
                if (this.IsUncertain != null)
                    hash = hash * 59 + this.IsUncertain.GetHashCode();
                if (this.Start != null)
                    hash = hash * 59 + this.Start.GetHashCode();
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
