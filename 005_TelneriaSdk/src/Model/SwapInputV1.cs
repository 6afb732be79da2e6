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
    /// A swap pair: the asset to swap out and the asset to swap in.
    /// </summary>
    [DataContract]
    public class SwapInputV1 : IEquatable<SwapInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets SwapIn
        /// </summary>
        [DataMember(Name="swapIn", EmitDefaultValue=false)]
        public string SwapIn { get; set; }

        /// <summary>
        /// Gets or Sets SwapOut
        /// </summary>
        [DataMember(Name="swapOut", EmitDefaultValue=false)]
        public string SwapOut { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwapInputV1" /> class.
        /// </summary>
        public SwapInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwapInputV1" /> class.
        /// </summary>
        /// <param name="SwapIn">SwapIn.</param>
        /// <param name="SwapOut">SwapOut.</param>
        public SwapInputV1(string SwapIn = null, string SwapOut = null)
        {
            this.SwapIn = SwapIn;
            this.SwapOut = SwapOut;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class SwapInputV1 {\n");
            sb.Append("  SwapIn: ").Append(SwapIn).Append("\n");
            sb.Append("  SwapOut: ").Append(SwapOut).Append("\n");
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
            return this.Equals(obj as SwapInputV1);
        }

        /// <summary>
        /// Returns true if SwapInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SwapInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SwapInputV1 other)
        {
            if (other == null)
                return false;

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
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = 41;
                if (this.SwapIn != null)
                    hash = hash * 59 + this.SwapIn.GetHashCode();
                if (this.SwapOut != null)
                    hash = hash * 59 + this.SwapOut.GetHashCode();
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
