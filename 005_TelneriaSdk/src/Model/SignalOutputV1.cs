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
    /// A signal.
    /// </summary>
    [DataContract]
    public class SignalOutputV1 : IEquatable<SignalOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets InterpolationMethod
        /// </summary>
        [DataMember(Name="interpolationMethod", EmitDefaultValue=false)]
        public string InterpolationMethod { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalOutputV1" /> class.
        /// </summary>
        public SignalOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalOutputV1" /> class.
        /// </summary>
        /// <param name="InterpolationMethod">InterpolationMethod.</param>
        public SignalOutputV1(string InterpolationMethod = null)
        {
            this.InterpolationMethod = InterpolationMethod;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class SignalOutputV1 {\n");
            sb.Append("  InterpolationMethod: ").Append(InterpolationMethod).Append("\n");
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
            return this.Equals(obj as SignalOutputV1);
        }

        /// <summary>
        /// Returns true if SignalOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SignalOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SignalOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.InterpolationMethod == other.InterpolationMethod ||
                    this.InterpolationMethod != null &&
                    this.InterpolationMethod.Equals(other.InterpolationMethod)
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
                if (this.InterpolationMethod != null)
                    hash = hash * 59 + this.InterpolationMethod.GetHashCode();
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
