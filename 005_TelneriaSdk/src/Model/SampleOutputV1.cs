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
    /// A sample: its key (time) and value.
    /// </summary>
    [DataContract]
    public class SampleOutputV1 : IEquatable<SampleOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets IsUncertain
        /// </summary>
        [DataMember(Name="isUncertain", EmitDefaultValue=false)]
        public bool? IsUncertain { get; set; }

        /// <summary>
        /// Gets or Sets Key
        /// </summary>
        [DataMember(Name="key", EmitDefaultValue=false)]
        public object Key { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public object Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleOutputV1" /> class.
        /// </summary>
        public SampleOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleOutputV1" /> class.
        /// </summary>
        /// <param name="IsUncertain">IsUncertain.</param>
        /// <param name="Key">Key.</param>
        /// <param name="Value">Value.</param>
        public SampleOutputV1(bool? IsUncertain = null, object Key = null, object Value = null)
        {
            this.IsUncertain = IsUncertain;
            this.Key = Key;
            this.Value = Value;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class SampleOutputV1 {\n");
            sb.Append("  IsUncertain: ").Append(IsUncertain).Append("\n");
            sb.Append("  Key: ").Append(Key).Append("\n");
            sb.Append("  Value: ").Append(Value).Append("\n");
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
            return this.Equals(obj as SampleOutputV1);
        }

        /// <summary>
        /// Returns true if SampleOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SampleOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SampleOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.IsUncertain == other.IsUncertain ||
                    this.IsUncertain != null &&
                    this.IsUncertain.Equals(other.IsUncertain)
                ) && 
                (
                    this.Key == other.Key ||
                    this.Key != null &&
                    this.Key.Equals(other.Key)
                ) && 
                (
                    this.Value == other.Value ||
                    this.Value != null &&
                    this.Value.Equals(other.Value)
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
                if (this.IsUncertain != null)
                    hash = hash * 59 + this.IsUncertain.GetHashCode();
                if (this.Key != null)
                    hash = hash * 59 + this.Key.GetHashCode();
                if (this.Value != null)
                    hash = hash * 59 + this.Value.GetHashCode();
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
