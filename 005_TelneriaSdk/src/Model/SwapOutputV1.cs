using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// SwapOutputV1
    /// </summary>
    [DataContract]
    public class SwapOutputV1 :  IEquatable<SwapOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Null means the id was not supplied. A null id is left out of the JSON that ToJson
        /// writes.
        /// </summary>
        private Guid? _swapIn;
        private Guid? _swapOut;
        /// <summary>
        /// Initializes a new instance of the <see cref="SwapOutputV1" /> class.
        /// </summary>
        public SwapOutputV1() : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwapOutputV1" /> class.
        /// </summary>
        /// <param name="SwapIn">SwapIn.</param>
        /// <param name="SwapOut">SwapOut.</param>
        public SwapOutputV1(Guid? SwapIn = null, Guid? SwapOut = null)
        {
            this.SwapIn = SwapIn;
            this.SwapOut = SwapOut;
        }
        
        /// <summary>
        /// Gets or Sets SwapIn
        /// </summary>
        [DataMember(Name="swapIn", EmitDefaultValue=false)]
        public Guid? SwapIn { get { return _swapIn; } set { _swapIn = value;} }
        /// <summary>
        /// Gets or Sets SwapOut
        /// </summary>
        [DataMember(Name="swapOut", EmitDefaultValue=false)]
        public Guid? SwapOut { get { return _swapOut; } set { _swapOut = value;} }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            var sb = new StringBuilder();
            sb.Append("class SwapOutputV1 {\n");
            // A null id appends nothing, so the line ends right after the colon. A set id prints
            // in the Guid's default hyphenated form.
            sb.Append("  SwapIn: ").Append(SwapIn).Append("\n");
            sb.Append("  SwapOut: ").Append(SwapOut).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as SwapOutputV1);
        }

        /// <summary>
        /// Returns true if SwapOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SwapOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SwapOutputV1 other) {
            if (other == null)
                return false;

            // This is a nullable comparison. Two nulls are equal, a null and a set id are not, and
            // two set ids are equal when their values match.
            return 
                (
                    this.SwapIn == other.SwapIn ||
                    this.SwapIn != null &&
                    this.SwapIn.Equals(other.SwapIn)
                ) && 
                (
                    this.SwapOut == other.SwapOut ||
                    this.SwapOut != null &&
                    this.SwapOut.Equals(other.SwapOut)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // With both ids set to hashes a and b, the result is (41*59 + a)*59 + b = 142721 + 59a
            // + b. Because nulls are skipped, an instance with only SwapIn set and one with only
            // SwapOut set to the same id hash alike. Equals still tells them apart.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.SwapIn != null)
                    hashCode = hashCode * 59 + this.SwapIn.GetHashCode();
                if (this.SwapOut != null)
                    hashCode = hashCode * 59 + this.SwapOut.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // The sequence is always empty, so neither id is required.
            yield break;
        }
    }

}
