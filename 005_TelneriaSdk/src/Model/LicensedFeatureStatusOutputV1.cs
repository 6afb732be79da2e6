using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// The licence state of one additional feature.
    /// </summary>
    [DataContract]
    public class LicensedFeatureStatusOutputV1 : IEquatable<LicensedFeatureStatusOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Validity
        /// </summary>
        /// <value>Gets or Sets Validity</value>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ValidityEnum
        {
            /// <summary>
            /// Enum Valid for Valid
            /// </summary>
            [EnumMember(Value = "Valid")]
            Valid = 1,

            /// <summary>
            /// Enum Expired for Expired
            /// </summary>
            [EnumMember(Value = "Expired")]
            Expired = 2,

            /// <summary>
            /// Enum Invalid for Invalid
            /// </summary>
            [EnumMember(Value = "Invalid")]
            Invalid = 3
        }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Validity
        /// </summary>
        [DataMember(Name="validity", EmitDefaultValue=false)]
        public ValidityEnum? Validity { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicensedFeatureStatusOutputV1" /> class.
        /// </summary>
        public LicensedFeatureStatusOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicensedFeatureStatusOutputV1" /> class.
        /// </summary>
        /// <param name="Name">Name.</param>
        /// <param name="Validity">Validity.</param>
        public LicensedFeatureStatusOutputV1(string Name = null, ValidityEnum? Validity = null)
        {
            this.Name = Name;
            this.Validity = Validity;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LicensedFeatureStatusOutputV1 {\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Validity: ").Append(Validity).Append("\n");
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
            return this.Equals(obj as LicensedFeatureStatusOutputV1);
        }

        /// <summary>
        /// Returns true if LicensedFeatureStatusOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of LicensedFeatureStatusOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LicensedFeatureStatusOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.Validity == other.Validity ||
                    this.Validity != null &&
                    this.Validity.Equals(other.Validity)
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
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                if (this.Validity != null)
                    hash = hash * 59 + this.Validity.GetHashCode();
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
